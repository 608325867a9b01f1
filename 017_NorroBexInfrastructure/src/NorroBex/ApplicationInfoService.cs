#region Using Directives

using Microsoft.Win32;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Resources;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

#endregion //Using Directives


namespace NorroBex
{
    public class ApplicationInfoService : IApplicationInfoService
    {
        #region Constants
        // ---------------------------------------------------------------------------------------
        //  Resistry keys.
        // ---------------------------------------------------------------------------------------
        private const string    SUBKEY_DELIMITER        = @"\";
        private const string    SUBKEY_BASE             = @"Software\IXBEZA Electric Corp.\SigmaWinPlus7";
        private const string    SUBKEY_LEGACY           = @"Legacy";
        private const string    KEY_VERSION             = "Version";
        private const string    KEY_PRODUCTNAME         = "ProductName";
        private const string    KEY_INSTALLPATH         = "InstallPath";
        private const string    KEY_DATAPATH            = "DataPath";
        private const string    KEY_HELPPATH            = "HelpPath";
        private const string    SUBKEY_SIGMAIDE_E       = @"SigmaIDE\SigmaWinPlus";
        private const string    SUBKEY_SIGMAIDE_J       = @"SigmaIDE\SigmaWinPlusJ";
        private const string    SUBKEY_SIGMAIDE_C       = @"SigmaIDE\SigmaWinPlus?";
        private const string    SUBKEY_COMPONENT_E      = @"SigmaWinF7";
        private const string    SUBKEY_COMPONENT_J      = @"SigmaWinF7J";
        private const string    SUBKEY_COMPONENT_C      = @"SigmaWinF7?";
        private const string    SUBKEY_PRODUCTINFO      = @"Setup";
        private const string    KEY_SYSTEM              = "SystemPath";
        private const string    KEY_HELP                = "ServoPackHelpPath";

        // ---------------------------------------------------------------------------------------
        //  Path
        // ---------------------------------------------------------------------------------------
        private const string    PATH_DELIMITER = @"\";
        private const string    FOLDERNAME_DATA = "Data";
        private const string    PATH_DATAFOLDER = @"..\" + FOLDERNAME_DATA;
        private const string    PATH_HELPFOLDER = @"..\Help";
        private const string    PATH_DATABASEDAT = @"\Database\Dat";
        private const string    PATH_MANUALFOLDER = @"Manual";
        private const string    PATH_BINFOLDER = @"Bin";
        private const string    PRODUCTNAME_MPE = " called from MPE720";
        private const string    EXE_NM_DBJOIN64 = "SWDBJoin64.exe";
        private const string    FILE_MODELLIST = "ModelList.xml";
        private const string    FILE_SUPPORTMODELLIST = "SupportModelList.xml";
        private const string    FILE_ADDREGISTFILEFLIST = "SWP_AddRegistFileLits.tmp";
        private bool m_ADE32;
        private const string FOLDERNAME_MOTIONANALYZER = @"MotionAnalyzer";
        private const string EXENAME_MOTIONANALYZER = "MotionAnalyzer.exe";

        #endregion //Constants

        #region Member variables
        // ---------------------------------------------------------------------------------------
        //  internal status.
        // ---------------------------------------------------------------------------------------
        private readonly IUnityContainer _container;
        private IResourceService _resourceService;
        private IFunctionProject _functionProject;
        private bool _isShutDown;
        private bool _ParameterConfirmNotDispFlag;
        private bool _CDOMonitorConfirmNotDispFlag;
        public string InitialDirectory = "";

        /// <summary>
        /// This starts as empty rather than null, so Path.GetFileName in the MPE title gets an
        /// empty string before SetApplicationMPEStatus is called.
        /// </summary>
        private string _MpeStatus = "";
        /// <summary>
        /// This is only used for the title when no project file path is available.
        /// </summary>
        string m_strUsrsFileName = string.Empty;

        /// <summary>
        /// The default mode is SW, so the title follows the project/Usrs path unless a caller
        /// switches the mode to MPE.
        /// </summary>
        private AppExecMode _appExecMode = AppExecMode.SW;
        #endregion //Member variables

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">IUnityContainer instance.</param>
        public ApplicationInfoService(IUnityContainer container)
        {
            this._container = container;
            // This defaults to the user's Documents folder. It is a public field, so it can also
            // be changed without SetInitialDirectory.
            InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); 

            // Evaluated once, during construction, which touches the registry and the file system.
            // CheckADE32 returns this cached value and never probes again.
            this.m_ADE32 = this.SetFlgADE32();
        } //ApplicationInfoService()

        #endregion //Constructors

        #region Implementation of IApplicationInfoService interface

        /// <summary>
        /// This method returns an absolute path generated from a relative path.
        /// The relative path will be combined with AppDomain.CurrentDomain.BaseDirectory.
        /// </summary>
        /// <param name="relativePath">A relative path.</param>
        /// <returns>An absolute path.</returns>
        public string GetCombineAbsolutePath(string relativePath)
        {
            // FileInfo.FullName normalises ".." segments. For example, base "C:\App\Bin\" with
            // "..\Help" gives "C:\App\Help".
            FileInfo fi = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath));
            return (fi.FullName);
        } //GetCombineAbsolutePath()

        /// <summary>
        /// This method returns the install folder path of the app in HKEY_LOCAL_MACHINE.
        /// </summary>
        /// <returns>Absolute path.</returns>
        public string GetInstallFolderPath()
        {
            string strCommonFolder = String.Empty;
            // Registry.GetValue returns the default only when the value is missing. It returns
            // null when the key itself is missing, so callers may receive null here.
            strCommonFolder = (string)Registry.GetValue(this.GetRegistryBaseSubkey(), KEY_INSTALLPATH, String.Empty);
            return (strCommonFolder);
        } //GetInstallFolderPath()

        /// <summary>
        /// This method returns the data path of the app in HKEY_LOCAL_MACHINE.
        /// </summary>
        /// <returns>Absolute path.</returns>
        public string GetTempFolderPath()
        {
            string strCommonFolder = String.Empty;
            // The same null-versus-empty rule applies as for InstallPath. Every Temp, Manual and
            // Database path is built on this value.
            strCommonFolder = (string)Registry.GetValue(this.GetRegistryBaseSubkey(), KEY_DATAPATH, String.Empty);
            return (strCommonFolder);
        } //GetTempFolderPath()

        /// <summary>
        /// This method returns the version of the app in HKEY_LOCAL_MACHINE.
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            string strCommonVersion = String.Empty;
            strCommonVersion = (string)Registry.GetValue(this.GetRegistryBaseSubkey(), KEY_VERSION, String.Empty);
            return (strCommonVersion);
        } //GetVersion()

        /// <summary>
        /// This method returns the title of the app built from the product name in HKEY_LOCAL_MACHINE.
        /// </summary>
        /// <returns></returns>
        public string GetApplicationTitle()
        {
            // Title priority is MPE mode first, then the open project file, then the opened Usrs
            // file, and finally the bare product name. Only the file name is shown, so
            // "C:\p\a.swp" gives "[a.swp] - <ProductName>".
            string strTmpTitle = string.Empty;
            string strBaseReg = this.GetRegistryBaseSubkey();
            if (this.AppExecMode == AppExecMode.MPE)
            {
                // In MPE mode the stored status is treated as a path, and only its last segment
                // goes into the brackets. When no status has been set, it gives "[] - ".
                string strMpe = System.IO.Path.GetFileName(_MpeStatus);
                strTmpTitle = "[" + strMpe + "] - " + (string)Registry.GetValue(strBaseReg, KEY_PRODUCTNAME, String.Empty);
                strTmpTitle = strTmpTitle + PRODUCTNAME_MPE;
            }    
                
            else{
                // Resolved lazily, so IFunctionProject only has to be registered in the container
                // by the first non-MPE title request, not at construction.
                if( _functionProject == null )
                {
                    _functionProject = _container.Resolve<IFunctionProject>();
                }

                // プロジェクト名をタイトルバーへ表示
                string projectFileName = _functionProject.GetProjectFilePath();
                // The project file takes precedence over the Usrs file name whenever both are set.
                if (!string.IsNullOrEmpty(projectFileName))
                {
                    strTmpTitle = strTmpTitle + "[" + System.IO.Path.GetFileName(projectFileName) + "] - "
                        + (string)Registry.GetValue(strBaseReg, KEY_PRODUCTNAME, String.Empty);
                }
                else if (!string.IsNullOrEmpty(m_strUsrsFileName))
                {
                    projectFileName = System.IO.Path.GetFileName(m_strUsrsFileName);
                    strTmpTitle = strTmpTitle + "[" + projectFileName + "] - "
                        + (string)Registry.GetValue(strBaseReg, KEY_PRODUCTNAME, String.Empty);
                }
                else
                {
                    strTmpTitle = (string)Registry.GetValue(strBaseReg, KEY_PRODUCTNAME, String.Empty);
                }
            }
            return strTmpTitle;
        } //GetApplicationTitle()

        /// <summary>
        /// This method returns the full path of SigmaWinPlus help file.
        /// </summary>
        /// <returns>Absolute path of html file.</returns>
        public string GetHelpPath()
        {
            string strPath = string.Empty;

            // Help is located relative to the executable's folder, not the registry InstallPath.
            strPath = GetCombineAbsolutePath(PATH_HELPFOLDER);
            string cultureFolderName = GetCultureFolderName();
            // An empty culture folder name means the files sit directly in the base folder, with
            // no language subfolder. The same rule applies to the Manual and Data paths.
            if (!string.IsNullOrEmpty(cultureFolderName))
            {
                strPath += PATH_DELIMITER;
                strPath += cultureFolderName;
            }
            strPath += PATH_DELIMITER;
            strPath += "SigmaWinV7Help.html";
            return strPath;
        } //GetHelpPath()

        /// <summary>
        /// This method returns the full path of 'Manual' folder.
        /// </summary>
        /// <returns>Absolute path of 'Manual' folder.</returns>
        public string GetManualFolderPath()
        {
            string strPath = string.Empty;

            // Manual sits under DataPath, not InstallPath, with a delimiter inserted, so DataPath
            // must not end with a backslash.
            strPath = GetTempFolderPath();
            strPath += PATH_DELIMITER;
            strPath += PATH_MANUALFOLDER;
            string cultureFolderName = GetCultureFolderName();
            if (!string.IsNullOrEmpty(cultureFolderName))
            {
                strPath += PATH_DELIMITER;
                strPath += cultureFolderName;
            }
            return strPath;
        } //GetManualFolderPath()

        /// <summary>
        /// This method returns the full root path of 'Data' folder.
        /// </summary>
        /// <returns>Absolute path of 'Data' folder.</returns>
        public string GetDataFolderRootPath()
        {
            string strPath = string.Empty;

            // No delimiter is inserted here, so InstallPath must end with a backslash. For
            // example, "C:\App\" gives "C:\App\Data", but "C:\App" would give "C:\AppData".
            strPath = this.GetInstallFolderPath() + FOLDERNAME_DATA;
            return (strPath);
        } //GetDataFolderRootPath()

        /// <summary>
        /// This method returns the full path of 'Data' folder.
        /// </summary>
        /// <returns>Absolute path of 'Data' folder.</returns>
        public string GetDataFolderPath()
        {
            string strPath = string.Empty;

            strPath = this.GetDataFolderRootPath();
            string cultureFolderName = GetCultureFolderName();
            if (!string.IsNullOrEmpty(cultureFolderName))
            {
                strPath += PATH_DELIMITER;
                strPath += cultureFolderName;
            }
            return strPath;
        } //GetDataFolderPath()

        /// <summary>
        /// This method returns root path of 'Data' folder.
        /// </summary>
        /// <returns>Absolute path of 'Data' folder.</returns>
        public string GetTempDataFolderRootPath()
        {
            string strPath = string.Empty;

            // Unlike GetDataFolderRootPath, this inserts a delimiter, so DataPath must not end
            // with a backslash or the result will contain a doubled separator.
            strPath = this.GetTempFolderPath() + PATH_DELIMITER + FOLDERNAME_DATA;
            return (strPath);
        } //GetTempDataFolderRootPath()

        /// <summary>
        /// This method returns the temp path of 'Data' folder.
        /// </summary>
        /// <returns>Absolute path of 'Data' folder.</returns>
        public string GetTempDataFolderPath()
        {
            string strPath = string.Empty;

            strPath = this.GetTempDataFolderRootPath();
            string cultureFolderName = GetCultureFolderName();
            if (!string.IsNullOrEmpty(cultureFolderName))
            {
                strPath += PATH_DELIMITER;
                strPath += cultureFolderName;
            }
            return strPath;
        }

        /// <summary>
        /// This method returns the sub key of registry root.
        /// </summary>
        /// <returns></returns>
        public string GetRegistryBaseSubkey()
        {
            string strSubkey = String.Empty;

            // This gives the full form "HKEY_LOCAL_MACHINE\Software\...", which the static
            // Registry.GetValue needs to pick the hive.
            strSubkey = Registry.LocalMachine.Name + PATH_DELIMITER + SUBKEY_BASE;
            return (strSubkey);
        } //GetRegistryBaseSubkey

        /// <summary>
        /// This method returns the sub key of registry for current user.
        /// </summary>
        /// <returns></returns>
        public string GetRegistryUserSubkey()
        {
            string strSubkey = String.Empty;

            // This is the same subkey under HKEY_CURRENT_USER, for per-user settings.
            strSubkey = Registry.CurrentUser.Name + PATH_DELIMITER + SUBKEY_BASE;
            return (strSubkey);
        } //GetRegistryUserSubkey

        /// <summary>
        /// This method returns the sub key of registry for detail information of ΣWinPlus in recoverly mode.
        /// </summary>
        /// <returns></returns>
        public string GetLegacyRegistrySubkey()
        {
            string strSubkey = String.Empty;

            // The legacy key always uses the _E component name, whatever the current culture.
            strSubkey = this.GetRegistryBaseSubkey() + PATH_DELIMITER + SUBKEY_LEGACY + PATH_DELIMITER + SUBKEY_COMPONENT_E;
            return (strSubkey);
        } //GetLegacyRegistrySubkey()

        /// <summary>
        /// This method returns the ProductInfo in registry for recoverly mode.
        /// </summary>
        /// <returns></returns>
        private string GetLegacyProductRegistrySubkey()
        {
            string strSubkey = String.Empty;

            strSubkey = this.GetLegacyRegistrySubkey() + PATH_DELIMITER + SUBKEY_PRODUCTINFO;
            return (strSubkey);
        } //GetLegacyProductRegistrySubkey()

        /// <summary>
        /// This method returns initial directory.
        /// </summary>
        /// <returns>path of Initial directory.</returns>
        public string GetInitialDirectory()
        {
            return InitialDirectory;
        }

        /// <summary>
        /// This method sets the initial directory.
        /// </summary>
        /// <param name="path">path of Initial directory.</param>
        public void SetInitialDirectory(string path)
        {
            InitialDirectory = path;
        }

        /// <summary>
        /// This method returns the culture folder name of the resource service.
        /// </summary>
        /// <returns>Culture folder name.</returns>
        private string GetCultureFolderName()
        {
            // Resolved on first use, so IResourceService only needs to be registered before the
            // first path request. The culture is re-read on every call, so a language change is
            // picked up by the next path built.
            if (_resourceService == null)
            {
                _resourceService = _container.Resolve<IResourceService>();
            }
            return _resourceService.GetCultureFolderName();
        }

        public void SetIsShutDown(bool isShutDown)
        {
            // This only records the flag. Nothing in this class acts on it.
            _isShutDown = isShutDown;
        }

        public bool IsShutDown()
        {
            return _isShutDown;
        }

        /// <summary>
        /// This method returns the path of the 'Database\Dat' folder.
        /// </summary>
        /// <returns>Absolute path of 'Database\Dat' folder.</returns>
        public string GetDatabaseDatPath()
        {
            string strSubkey = String.Empty;

            // PATH_DATABASEDAT starts with a backslash, so DataPath must not end with one. For
            // example, "C:\D" gives "C:\D\Database\Dat".
            strSubkey = this.GetTempFolderPath() + PATH_DATABASEDAT;
            return (strSubkey);
        } //GetDatabaseDatPath

        public AppExecMode AppExecMode
        {
            // The getter is private, so outside code reads the mode through GetAppExecMode
            // instead.
            private get { return _appExecMode; }
            set { _appExecMode = value; }
        }

        // パラメータ変更を促す確認ダイアログを抑止するフラグを変更
        public void SetParameterConfirmNotDispFlag(bool bFlag)
        {
            // This is a plain session flag, kept only in memory for the life of this instance.
            _ParameterConfirmNotDispFlag = bFlag;
        }

        // パラメータ変更を促す確認ダイアログを抑止するフラグを取得
        public bool GetParameterConfirmNotDispFlag()
        {
            return _ParameterConfirmNotDispFlag;
        }

        /// <summary>
        /// MPE時に呼び出しコロンに番号を使用する。その情報を保持しておく。
        /// </summary>
        /// <param name="strMpeStatus"></param>
        public void SetApplicationMPEStatus(string strMpeStatus)
        {
            // The value is stored as given. Only the file-name part is shown in the MPE title.
            _MpeStatus = strMpeStatus;
        }

        public string GetApplicationMPEStatus()
        {
            return _MpeStatus;
        }

        public AppExecMode GetAppExecMode()
        {
            return _appExecMode;
        }

        // CDOモニタ―変更を促す確認ダイアログを抑止するフラグを変更
        public void SetCDOMonitorConfirmNotDispFlag(bool bFlag)
        {
            // This is kept in memory only and is reset when the service is recreated.
            _CDOMonitorConfirmNotDispFlag = bFlag;
        }

        // CDOモニタ―変更を促す確認ダイアログを抑止するフラグを取得
        public bool GetCDOMonitorConfirmNotDispFlag()
        {
            return _CDOMonitorConfirmNotDispFlag;
        }

        // office32/64のチェック
        private bool SetFlgADE32()
        {
            bool flg = false;

            // On a 32-bit OS no probe is made and the result is always true.
            if (!Environment.Is64BitOperatingSystem)
            {
                return true;
            }

            String sPath;

            // The probe uses the database under the registry DataPath. If DataPath is missing, the
            // path becomes relative to the working directory and the open will fail.
            sPath = Path.Combine(GetTempFolderPath(), "Database", "IdeInfoAdd_Empty.mdb");
            OleDbConnection conn = null;
            String dbProvider;
            // --------------------
            // password設定
            // --------------------
            String mdbPass;
            mdbPass = "<MDB_PASSWORD>";

            dbProvider = String.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", sPath, mdbPass);

            // Any failure to open counts as the engine being unusable, whatever the cause: a
            // missing provider, a missing file or a wrong password.
            try
            {
                conn = new OleDbConnection(dbProvider);
                conn.Open();
                flg = true;
            }
            catch (Exception)
            {
                flg = false;
            }
            finally
            {
                // Closes the connection on both paths. Close on a connection that never opened
                // does nothing.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            // If the open failed but the 64-bit helper is not installed, the result falls back to
            // true, because there is no other route to use.
            if (!flg)
            {
                if (!File.Exists(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, EXE_NM_DBJOIN64)))
                {
                    flg = true;
                }
            }

            return flg;
        }

        public bool CheckADE32()
        {
            return this.m_ADE32;
        }
        /// <summary>
        /// The helper's name, which must match the file checked for beside the executable in
        /// SetFlgADE32.
        /// </summary>
        public string GetDBJoin64ExeNm()
        {
            return EXE_NM_DBJOIN64;
        }

        public string GetDBJoin64_ModelListNm()
        {
            return FILE_MODELLIST;
        }

        public string GetDBJoin64_SupportModelListNm()
        {
            return FILE_SUPPORTMODELLIST;
        }

        public string GetDBJoin64_AddRegistFileListNm()
        {
            return FILE_ADDREGISTFILEFLIST;
        }

        public string GetMAExePath()
        {
            string strSubkey = String.Empty;
            string cultureFolder = GetCultureFolderName();
            // Path.Combine ignores an empty culture folder, giving
            // "<InstallPath>\Bin\MotionAnalyzer\MotionAnalyzer.exe". With a culture, that folder
            // sits between MotionAnalyzer and the exe name.
            strSubkey = Path.Combine(Path.Combine(this.GetInstallFolderPath(), PATH_BINFOLDER, Path.Combine(FOLDERNAME_MOTIONANALYZER, cultureFolder)), EXENAME_MOTIONANALYZER);
            return strSubkey;
        }


        public void SetOpenedUsrsFileName(string strFileName)
        {
            // Passing null or empty stops this name from being used in the title.
            m_strUsrsFileName = strFileName;
        }

        public string GetOpenedUsrsFileName()
        {
            return m_strUsrsFileName;
        }

        #endregion //Implementation of IApplicationInfoService interface
    } //class ApplicationInfoService
} //namespace NorroBex
