using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Shapes;
using Microsoft.Practices.Prism.Mvvm;
#if NORROBEX
using static NorroBex.Functions.Jaltavia.JaltaviaSupportModelManager;
using NorroBex.Infrastructure.Interfaces;
#else
using static SWDBJoin64.JaltaviaSupportModelManager;
using SWDBJoin64.Service;
using SWDBJoin64.Interfaces;
#endif

// Jaltaviacomm クラス
// (NorroBex.Functions.Jaltavia にも同じソースで組み込む)
#if NORROBEX
namespace NorroBex.Functions.Jaltavia {
#else
namespace SWDBJoin64 {
#endif
    public class Jaltaviacomm {
        // 戻り値
        public const int DB_OK = 0;   // 正常終了

        // versioncheck
        public const int DB_VERSIONCHECK_SYSTOOLVERERR = unchecked(0x2C0E0001);  // システムのツールバージョン形式エラー
        public const int DB_VERSIONCHECK_DBTOOLVERERR = unchecked(0x2C0E0002);   // DBのツールバージョン形式エラー
        public const int DB_VERSIONCHECK_SYSDBASEVERERR = unchecked(0x2C0E0003);   // システムのDBバージョン形式エラー
        public const int DB_VERSIONCHECK_DBDBASEVERERR = unchecked(0x2C0E0004);   // DBのDBバージョン形式エラー
        public const int DB_VERSIONCHECK_SWDDBCONNECTERR = unchecked(0x2C0E0005);  // SWDのsystem.mdb接続エラー
        public const int DB_VERSIONCHECK_SWDDBGETINFOERR = unchecked(0x2C0E0006);  // SWDのsystem.mdbの情報取得エラー
        public const int DB_VERSIONCHECK_SWDDBGETDATAERR = unchecked(0x2C0E0007);  // SWDのsystem.mdbの情報取得データが０

        // 汎用
        public const int DB_NG = unchecked(0x2C0E00FF);          // 処理異常またはスキップ
        public const int DB_NODIRECTORY = unchecked(0x2C0E00FE);        // ディレクトリ無し
        public const int DB_LOGOUTPUTERR = unchecked(0x2C0E00FD);        // ログ出力エラー

        // <FilesCopy>
        public const int DB_FILESCOPY_ARGUMENT = unchecked(0x2C0E0011);   // 引数異常
        public const int DB_FILESCOPY_FILEDELETEERR = unchecked(0x2C0E0012);   // ファイル削除エラー
        public const int DB_FILESCOPY_FOLDERDELETEERR = unchecked(0x2C0E0013);   // フォルダ削除エラー
        public const int DB_FILESCOPY_FILECOPYERR = unchecked(0x2C0E0014);   // ファイルコピーエラー
        public const int DB_FILESCOPY_SWDNOFOLDER = unchecked(0x2C0E0015);   // swdにフォルダが存在しない
        public const int DB_FILESCOPY_SWDNOFILE = unchecked(0x2C0E0016);   // フォルダにファイル存在しない
        public const int DB_FILESCOPY_UNZIPERR = unchecked(0x2C0E0017);   // Unzipエラー
        public const int DB_FILESCOPY_NOACCDBFILE = unchecked(0x2C0E0018);   // accdbファイルが存在しない
        public const int DB_FILESCOPY_DBNAMEFULLWIDTH = unchecked(0x2C0E0019);   // accdbファイル名に全角スペースが使用されている
        public const int DB_FILESCOPY_ACCDBDATEERR = unchecked(0x2C0E001A);   // accdbファイル日付エラー
        public const int DB_FILESCOPY_ACCDBTYPEERR = unchecked(0x2C0E001B);   // accdbファイル名(Type)エラー
        public const int DB_FILESCOPY_SAMEACCDBERR = unchecked(0x2C0E001C);   // 同名のaccdbが存在する
        // </FilesCopy>

        // <FilesCheck>
        public const int DB_FILESCHECK_NOFOLDER = unchecked(0x2C0E0029);   // フォルダ存在しない
        public const int DB_FILESCHECK_NOTEMPIDEINFO = unchecked(0x2C0E002A);   // テンポラリ公開情報ファイル存在しない
        public const int DB_FILESCHECK_TEMPCONNECTERR = unchecked(0x2C0E002B);   // テンポラリ公開情報ファイル接続エラー
        public const int DB_FILESCHECK_GETTEMPINFOERR = unchecked(0x2C0E002C);   // テンポラリ公開情報ファイル情報取得エラー
        public const int DB_FILESCHECK_GETTEMPDATASERR = unchecked(0x2C0E002D);   // テンポラリ公開情報ファイル情報取得データなし
        public const int DB_FILESCHECK_SWDDBCONNECTERR = unchecked(0x2C0E002E);   // SWDのsystem.mdb接続エラー
        public const int DB_FILESCHECK_SWDDBGETINFOERR = unchecked(0x2C0E002F);   // SWDのsystem.mdbの情報取得エラー
        public const int DB_FILESCHECK_SWDDBGETDATAERR = unchecked(0x2C0E0030);   // SWDのsystem.mdbの情報取得データが０
        public const int DB_FILESCHECK_FILENAMEINTEMPERR = unchecked(0x2C0E0031);   // acssdb名がTempIDEinfoに存在しない
        public const int DB_FILESCHECK_GETACCDBDATEERR = unchecked(0x2C0E0032);   // acssdb日時の取得エラー
        // </FilesCheck>

        // <FilesDelete>
        public const int DB_FILESDELETE_DLTFOLDERERR = unchecked(0x2C0E0039);   // DBファイル削除エラー
        // </FilesDelete>

        // <Rename>
        public const int DB_RENAME_DLTFILEERR = unchecked(0x2C0E0049);   // DBファイル削除エラー
        public const int DB_RENAME_RENAMEERR = unchecked(0x2C0E004A);   // 名称変更エラー
        // </Rename>

        // <TempRemove>
        public const int DB_TMPREMOVE_DELETETMP = unchecked(0x2C0E0059);   // テンポラリDB削除
        // </TempRemove>

        // <EmpCopy>
        public const int DB_EMPCOPY_ADDEXIST = unchecked(0x2C0E0069);   // AddフォルダにaccdbDBが存在しない
        public const int DB_EMPCOPY_EMPTYNOTEXIST = unchecked(0x2C0E006A);   // 空アクセスDBが存在しない
        public const int DB_EMPCOPY_FILECOPYERR = unchecked(0x2C0E006B);   // 空アクセスDBコピーエラー
        // </EmpCopy>


        // DB_InsertAccDB
        public const int DB_INSERT_NOIDEINFOADD = unchecked(0x2C0E0079);   // idiinfoaddが存在しない
        public const int DB_INSERT_SWDDBCONNECTERR = unchecked(0x2C0E007A);   // SWDのsystem.mdb接続エラー
        public const int DB_INSERT_SWDDBGETINFOERR = unchecked(0x2C0E007B);   // SWDのsystem.mdbの情報取得エラー
        public const int DB_INSERT_SWDDBGETDATAERR = unchecked(0x2C0E007C);   // SWDのsystem.mdbの情報取得データが０
        public const int DB_INSERT_NORESOURCECOPY = unchecked(0x2C0E007D);   // resourceフォルダコピーなし
        public const int DB_INSERT_RESOURCECOPYERR = unchecked(0x2C0E007E);   // resorceフォルコピーエラー
        public const int DB_INSERT_DELIDEINFOADDERR = unchecked(0x2C0E007F);   // idiinfoaddファイル削除エラー
        public const int DB_INSERT_DELSWDFOLDERERR = unchecked(0x2C0E0080);   // swdフォルダ削除エラー
        public const int DB_INSERT_ACCDBTYPEERR = unchecked(0x2C0E0081);   // accdbファイル名(Type)エラー
        public const int DB_INSERT_ACCDBDATEERR = unchecked(0x2C0E0082);   // accdbファイル日付エラー
        public const int DB_INSERT_NOINSERTDB = unchecked(0x2C0E0083);   // ファイルに有意なDBが存在しない
        public const int DB_INSERT_DBNAMEFULLWIDTH = unchecked(0x2C0E0084);   // ファイル名の全角エラーが存在する

        // BKRemove
        public const int DB_BKREMOVE_DELIDEINFOADDBKERR = unchecked(0x2C0E0089);   // IdeInfoAdd_BK削除エラー
        public const int DB_BKREMOVE_RENAMEBKERR = unchecked(0x2C0E008A);   // 名称変更エラー

        // 装置作成一覧情報追加DB作成時のメッセージID
        public enum DB_MSG_ID
        {
            INIT_CANTDELETE_TMPDB = DB_TMPREMOVE_DELETETMP,             // テンポラリDB削除エラー
            INIT_CANTDELETE_BASEDB = DB_INSERT_DELIDEINFOADDERR,        // IdeInfoAdd.mdb削除エラー
            CANNOTADDERR = DB_EMPCOPY_ADDEXIST,                         // IdeInfoAdd.mdbが既に存在する
            NOTEXIST_EMPTYDB = DB_EMPCOPY_EMPTYNOTEXIST,                // 空アクセスDBが存在しない
            CANTCOPY_EMPTYDB = DB_EMPCOPY_FILECOPYERR,                  // 空アクセスDBコピーエラー
            CANTCOPY_DESTDIR = DB_INSERT_DELSWDFOLDERERR,               // 追加フォルダ削除エラー
            NOTADDFILE = DB_INSERT_NOINSERTDB,                          // 有意なDBが存在しない
            NOTADDFILE2 = DB_INSERT_DBNAMEFULLWIDTH,                    // ファイル名の全角エラー
            NOTADDFILE_DATE = DB_INSERT_ACCDBDATEERR,                   // ファイル名の日付エラー
            NOTADDFILE_FORMAT = DB_INSERT_ACCDBTYPEERR,                 // ファイル名の形式エラー
            CANTREMOVE_BACKUPFILE01 = DB_BKREMOVE_RENAMEBKERR,          // バックアップ名称変更エラー
            CANTREMOVE_BACKUPFILE02 = DB_BKREMOVE_DELIDEINFOADDBKERR,   // バックアップ削除エラー
        };

        // 対応機種一覧処理の戻り値
        public enum SigmaErrorCode
        {
            RTN_NORMAL = DB_OK,                                 // 正常終了
            ERR_ADD_DATABASE_NOT_FOUND = 0x2C0E0022,            // DBファイル無し
            ERR_ADD_DATABASE_OPEN = 0x2C0E0023,                 // DB接続エラー
            ERR_ADD_DATABASE_READ = 0x2C0E0024,                 // DB読み込みエラー
            ERR_ADD_LOG_WRITE = DB_LOGOUTPUTERR,                // ログ出力エラー
            ERR_ADD_UNZIPFILE_CREATE_DIR = DB_NG,               // 処理異常
        };

        // DBFileInfo の db_type
        public enum DB_Type
        {
            Model = 2,      // 機種
            Option = 3,     // 対応機種（これ以上が対応機種）
        };

        // AddSWD実行結果
        public enum AddSWDStatus : uint
        {
            AddSWDInit = 0U,            // Stateの初期化用
            FilesCopy = (1U << 0),     // FilesCopy制御用フラグ
            FilesCheck = (1U << 1),     // FilesCheck制御
            FilesDelete = (1U << 2),     // FilesDelete制御
            AddRename = (1U << 3),     // AddRename制御
        };

        public enum DoStatus
        {
            set = 0,
            clear = 1,
        };

        // Addファイル存在状態
        public enum IdeInfoAddStatus : uint
        {
            DBFilesInit_AddExist = (1U << 0), // 存在
            DBFilesInit_AddErr = (1U << 1), // エラー
            DBFilesInit_AddBK = (1U << 2), // バックアップ
            DBFilesInit_Err = (1U << 3), // その他エラー
        };

        // SWDファイルチェック結果
        public enum swdFileCheck : short
        {
            FILECHECK_OK = 1,  // OK
            FILECHECK_SYSTEMOLD = 2,  // SystemDB Old
            FILECHECK_DBOLD = 3,  // AccessDB Old
            FILECHECK_DATEOLD = 4,  // Date Old
        };

        public const short IDEINFOADD_NOTEXIST = 0;
        public const short IDEINFOADD_EXIST = 1;
        public Dictionary<string, long> m_SystemDBVer;

        // System DB 現在Verリスト
        public const int SYSTEM_DBVER_CMN = 1;
        public const int SYSTEM_DBVER_M = 1;
        public const int SYSTEM_DBVER_Y = 1;
        public const int SYSTEM_DBVER_O = 1;
        public const int SYSTEM_DBVER_OY = 1;
        public const int SYSTEM_DBVER_L = 1;


        // 文字コード
        public const string USRS_ENCODING = "Shift_JIS"; // 文字コードの種類 UTF-8、Shift-JIS 初期値は Shift-JIS

        public const string LOG_ENCODING = "utf-16";  // 文字コードの種類　タスクスケジューラのパラメータに含まれており、ログ出力はunicode固定。


        // レジストリパス
        public const string SUBKEY_DATAPATHKEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Ixbeza electric corp.\SigmaWinPlus7";

        // データパスキー名称
        public const string KEY_DATAPATHNAME = "DataPath";

        // バージョンキー名称
        public const string KEY_VERSION = "Version";

        // SWDファイル拡張子
        public const string SWD_Extension = ".swd";

        // 圧縮データ拡張子
        public const string ZIP_Extension = ".zip";
        
        // Addファイル名称
        public const string FILE_IDEINFOADD = "IdeInfoAdd.mdb";

        // Addバックアップファイル名称
        public const string FILE_IDEINFOADDBACKUP = "IdeInfoAdd_backup.mdb";

        // プロセスIDファイル
        public const string FILE_TEMPIDEINFO_PROCESS = "TempIdeInfo_{0}.mdb";

        // 空accdbファイル名称
        public const string FILE_ADDEMPTY = "IdeInfoAdd_Empty.mdb";

        // 対象拡張子
        public const string FILE_InsertExtension = ".accdb";

        // パスワード
        public const string PASSWORD = "<DB_PASSWORD>";  //   パスワード
        public const string SWDPASSWORD = "<SWD_PASSWORD>";  //   パスワード

        // 本体フォルダ格納先
        public const string PATH_DATABASEFOLDER = "Database";

        // テンポラリフォルダ格納先
        public const string PATH_DATFOLDER = "Dat";

        // 追加フォルダ格納先
        public const string PATH_ADDFOLDER = "Add";

        // 製品DBフォルダ格納先
        public const string PATH_PRODUCTFOLDER = "ProductDataBase";

        // マニュアルフォルダ格納先
        public const string PATH_MANUALFOLDER = "Manual";

        // カスタマイズフォルダ格納先
        public const string PATH_CUSTOMIZEFOLDER = "CUSTOMIZE";

        // 区切り文字
        public const string PATH_DELIMITER = @"\";


        // DB変更ログファイル名
        public const string FILE_LOG = "SWP_DBAdd.log";

        // デバッグログ
        public const string FILE_DEBUG_LOG = "SWP_DBAdd_DEBUG.log";

        // Typeごとのファイル定義
        public const string AccdbType_Cmn = "Cmn";    // 共通
        public const string AccdbType_L = "L";      // 制御編
        public const string AccdbType_M = "M";      // 機械編
        public const string AccdbType_Y = "Y";      // 電機編
        public const string AccdbType_O = "O";      // 機電・その他
        public const string AccdbType_OY = "OY";     // 機電・その他共通

        public const int AccdbDateLength = 8;       // 日付部分のファイル名の長さ

        public const int ToolVersionTypeNum = 3;    // 分析ツールバージョン要素の数

        public const int LangDBSubTypePos = 3;      // 制御編DB日付種別の位置

        public enum InstallFolderType
        {
            Database = 0,
            ProductDataBase = 1,
            Add = 2,
            Dat = 3,
            Manual = 4,
            IFT_CUSTOMIZE = 5
        };

        public const string RESOURCE_NAME = "SWDBJoin64.Properties.Resources";



        /// <summary>
        /// ツールバージョン構造体
        /// </summary>
        public struct ToolVersion
        {
            public long Major;
            public long Sub;
            public long Build;
        }

        // 本体格納場所
        public String strSigmaWinPlus7 = "";

        // Addフォルダ格納場所
        public String strAddFolder = "";

        // Databaseフォルダ格納場所
        public String strDatabaseFolder = "";

        // ProductDataBaseフォルダ格納場所
        public String strProductDatabaseFolder = "";

        // Datフォルダ格納場所
        public String strDatFolder = "";

        // Manualフォルダ格納場所
        public String strManualFolder = "";

        // カスタマイズフォルダ格納場所
        public String strCustomizeFolder = "";

        // サービス
        private readonly IResourceService _resourceService;

/******************************************************************************
    エントリーポイント
******************************************************************************/
        public Jaltaviacomm()
        {
#if !NORROBEX
            // NorroBex 側では、リソースサービスは注入するコンストラクタで渡される。
            if (_resourceService == null)
            {
                _resourceService = new SWDBJoin64.Service.ResourceService();
            }
#endif
            // 初期化処理
            GetRegInfo(InstallFolderType.Database);
            GetRegInfo(InstallFolderType.ProductDataBase);
            GetRegInfo(InstallFolderType.Add);
            GetRegInfo(InstallFolderType.Dat);

            // System DB バージョン情報初期化
            m_SystemDBVer = new Dictionary<string, long>();
            m_SystemDBVer.Add(AccdbType_Cmn, 1);
            m_SystemDBVer.Add(AccdbType_M, 1);
            m_SystemDBVer.Add(AccdbType_Y, 1);
            m_SystemDBVer.Add(AccdbType_O, 1);
            m_SystemDBVer.Add(AccdbType_OY, 1);
            m_SystemDBVer.Add(AccdbType_L, 1);
        }

/******************************************************************************
    エントリーポイント
******************************************************************************/
        public Jaltaviacomm(IResourceService resourceService)
            : this()
        {
            _resourceService = resourceService;
        }

/******************************************************************************
    レジストリ情報取得
******************************************************************************/
        public int GetRegInfo(InstallFolderType type)
        {
            int retcode = 0;
            String strCompFolder = "";

            switch (type)
            {
                case InstallFolderType.Database:
                    strCompFolder = strDatabaseFolder;
                    break;
                case InstallFolderType.ProductDataBase:
                    strCompFolder = strProductDatabaseFolder;
                    break;
                case InstallFolderType.Add:
                    strCompFolder = strAddFolder;
                    break;
                case InstallFolderType.Dat:
                    strCompFolder = strDatFolder;
                    break;
                case InstallFolderType.Manual:
                    strCompFolder = strManualFolder;
                    break;
                case InstallFolderType.IFT_CUSTOMIZE:
                    strCompFolder = strCustomizeFolder;
                    break;
            }

            if (strCompFolder != "")
            {
                // This test checks strDatabaseFolder whatever type was requested, so a cached Add,
                // Dat or ProductDataBase path is reused as long as the Database folder exists,
                // even if that folder itself is gone.
                if (System.IO.Directory.Exists(strDatabaseFolder))
                    // 空じゃなけりゃ戻る
                    return retcode;
                // 空の場合はレジストリから再取得
                strCompFolder = "";
            }

            // レジストリから情報取得
            if (strSigmaWinPlus7 == "")
            {
                // A missing key yields null and a missing value yields string.Empty; both fail
                // Directory.Exists below and give DB_NODIRECTORY.
                strSigmaWinPlus7 = (String)Registry.GetValue(SUBKEY_DATAPATHKEY, KEY_DATAPATHNAME, string.Empty);
            }

            if (System.IO.Directory.Exists(strSigmaWinPlus7) == false)
            {
                retcode = DB_NODIRECTORY;
                return retcode;
            }

            // AutoInfo.txt から場所を取得
            string strFilePath = System.IO.Path.Combine(strSigmaWinPlus7, PATH_DATABASEFOLDER, PATH_ADDFOLDER, "AutoInfo.txt");

            if (System.IO.File.Exists(strFilePath))
            {
                string sLineData = string.Empty;
                // The whole file, read as Shift_JIS, is taken as the path, so a trailing newline
                // or space makes Directory.Exists fail and the registry path is kept.
                StreamReader sr = new StreamReader(strFilePath, System.Text.Encoding.GetEncoding(USRS_ENCODING));
                sLineData = sr.ReadToEnd();
                sr.Close();

                // The redirect applies only when it names an existing folder; otherwise the
                // registry path stays in use.
                if (System.IO.Directory.Exists(sLineData))
                {
                    strSigmaWinPlus7 = sLineData;
                }
            }

            switch (type)
            {
                case InstallFolderType.Database:
                    // Example: with install path C:\Tool this gives C:\Tool\Database, and Add
                    // gives C:\Tool\Database\Add.
                    strCompFolder = strSigmaWinPlus7 + PATH_DELIMITER + PATH_DATABASEFOLDER + "";
                    break;
                case InstallFolderType.ProductDataBase:
                    strCompFolder = strSigmaWinPlus7 + PATH_DELIMITER + PATH_DATABASEFOLDER + PATH_DELIMITER + PATH_PRODUCTFOLDER;
                    break;
                case InstallFolderType.Add:
                    strCompFolder = strSigmaWinPlus7 + PATH_DELIMITER + PATH_DATABASEFOLDER + PATH_DELIMITER + PATH_ADDFOLDER;
                    break;
                case InstallFolderType.Dat:
                    strCompFolder = strSigmaWinPlus7 + PATH_DELIMITER + PATH_DATABASEFOLDER + PATH_DELIMITER + PATH_DATFOLDER;
                    break;
                case InstallFolderType.Manual:
                    strCompFolder = strSigmaWinPlus7 + PATH_DELIMITER + PATH_MANUALFOLDER;
                    break;
                case InstallFolderType.IFT_CUSTOMIZE:
                    strCompFolder = strSigmaWinPlus7 + PATH_DELIMITER + PATH_CUSTOMIZEFOLDER;
                    break;
            }

            // フォルダ存在チェック
            if (System.IO.Directory.Exists(strCompFolder) == false)
            {
                retcode = DB_NODIRECTORY;
                return retcode;
            }

            // 取得情報格納
            switch (type)
            {
                case InstallFolderType.Database:
                    strDatabaseFolder = strCompFolder;
                    break;
                case InstallFolderType.ProductDataBase:
                    strProductDatabaseFolder = strCompFolder;
                    break;
                case InstallFolderType.Add:
                    strAddFolder = strCompFolder;
                    break;
                case InstallFolderType.Dat:
                    strDatFolder = strCompFolder;
                    break;
                case InstallFolderType.Manual:
                    strManualFolder = strCompFolder;
                    break;
                case InstallFolderType.IFT_CUSTOMIZE:
                    strCustomizeFolder = strCompFolder;
                    break;
            }

            return retcode;
        }


/******************************************************************************
    ログ書き込み
******************************************************************************/

        public int LogWrite(string strApi, string strlog)
        {
            int retcode = 0;
            string strLogname = "";

            FileStream fs = null;
            StreamWriter sw = null;

            // Log output needs the Add folder; if it cannot be found the folder error code is
            // returned and nothing is written.
            retcode = GetRegInfo(InstallFolderType.Add);
            if (retcode != 0)
                // フォルダ存在チェック
                return retcode;

            strLogname = strAddFolder + PATH_DELIMITER + FILE_DEBUG_LOG;

            // ファイル更新
            try
            {
                // Streamオブジェクトの開け閉めは例外チェックに注意すること。
                // ロックされている場合等。
                fs = new System.IO.FileStream(strLogname, FileMode.Append, FileAccess.Write, FileShare.None);
                if (fs == null)
                {
                    retcode = DB_LOGOUTPUTERR;
                    return retcode;
                }
                // WriteLine等、オブジェクト独自のライトメソッドを用いる。
                // オブジェクト扱いのwriteメソッドは独自メソッドで処理。
                sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding(LOG_ENCODING));
                if (sw == null)
                {
                    retcode = DB_LOGOUTPUTERR;
                    return retcode;
                }
                // One line per call: local time text, API name and message joined by commas, so
                // commas inside strlog split into extra fields.
                sw.WriteLine(DateTime.Now.ToString() + "," + strApi + "," + strlog);
                sw.Close();
            }
            catch
            {
                retcode = DB_LOGOUTPUTERR;
                return retcode;
            }

            return retcode;
        }


/******************************************************************************
    文字列整形    []を削除
******************************************************************************/
        public string DelPhStr(string strIn)
        {
            // Example: "[dbversion]" becomes "dbversion"; a null input throws.
            return strIn.Replace("[", "").Replace("]","");
        }

/******************************************************************************
    Local Check 本体DBとバージョン管理テーブルをチェックする機能
******************************************************************************/
        public int LocalCheckVersion(string filename, ref short Result)
        {
            int retcode = 0;
            OleDbConnection cConnection = null;
            OleDbDataReader reader = null;

            Result = (short)swdFileCheck.FILECHECK_OK;

            string strConnect = string.Format(@"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Jet OLEDB:Database Password={1};", filename, PASSWORD);

            string strquery = "SELECT [dbversion],[toolversion],[dbfilename] FROM [DBFileInfo]";
            string strDbVer = "";
            string strToolVer = "";
            string strDbfilename = "";
            List<string> lst_dbversion = new List<string>();
            List<string> lst_toolversion = new List<string>();
            List<string> lst_Dbfilename = new List<string>();

            long sysDBverint = 0;

            // 分析ツールのバージョン (システム) toolversion
            ToolVersion sysToolVer = default(ToolVersion);
            ToolVersion dbToolVer = default(ToolVersion);
            // The installed tool version must have exactly three numeric parts, for example
            // "7.2.15"; a missing registry value returns the system tool version error before the
            // file is opened.
            if (FormatVersion((string)Registry.GetValue(SUBKEY_DATAPATHKEY, KEY_VERSION, string.Empty) ?? string.Empty, ref sysToolVer) == false)
            {
                retcode = DB_VERSIONCHECK_SYSTOOLVERERR;
                return retcode;
            }

            // System ACCESS DB　接続
            try
            {
                cConnection = new OleDbConnection(strConnect);
                cConnection.Open();
            }
            catch
            {
                retcode = DB_VERSIONCHECK_SWDDBCONNECTERR;
                if (cConnection != null)
                    cConnection.Close();
                return retcode;
            }

            // SWDのDBファイル、ツールバージョン情報取得
            try
            {
                OleDbCommand cCommand = new OleDbCommand(strquery, cConnection);
                reader = cCommand.ExecuteReader();
                // GetString throws on a DBNull column, which lands in the catch and gives the info
                // error.
                while (reader.Read() == true)
                {
                    lst_dbversion.Add(reader.GetString(0));
                    lst_toolversion.Add(reader.GetString(1));
                    lst_Dbfilename.Add(reader.GetString(2));
                }
            }
            catch
            {
                retcode = DB_VERSIONCHECK_SWDDBGETINFOERR;
                if (reader != null)
                    reader.Close();
                if (cConnection != null)
                    cConnection.Close();
                return retcode;
            }

            if (reader != null)
                reader.Close();
            if (cConnection != null)
                cConnection.Close();

            // 取得データなし
            if (lst_dbversion.Count() == 0)
            {
                retcode = DB_VERSIONCHECK_SWDDBGETDATAERR;
                return retcode;
            }

            // Rows are checked in order and the first row that fails or is too old ends the check;
            // later rows are not examined.
            for (int i = 0; i < lst_dbversion.Count(); i++)
            {
                strDbVer = lst_dbversion[i];
                strToolVer = lst_toolversion[i];
                strDbfilename = lst_Dbfilename[i];
                string DbType = "";
                string strDbSubType = "";
                // A failure here returns DB_INSERT_ACCDBTYPEERR, a code outside the version-check
                // range.
                retcode = GetDBFileType(strDbfilename, ref DbType, ref strDbSubType);
                if (retcode != 0)
                {
                    return retcode;
                }

                // バージョン取得
                long sysDBVerNum = 0;
                if (m_SystemDBVer.TryGetValue(DbType, out sysDBVerNum) == false)
                {
                    // DbTypeが見つからない
                    return DB_VERSIONCHECK_DBTOOLVERERR;
                }

                // ツールバージョンの各要素比較
                if (FormatVersion(strToolVer, ref dbToolVer) == false)
                {
                    retcode = DB_VERSIONCHECK_SYSTOOLVERERR;
                    return retcode;
                }

                if (Int64.TryParse(strDbVer, out sysDBverint) == false)
                {
                    retcode = DB_VERSIONCHECK_SYSDBASEVERERR;
                    return retcode;
                }

                // ファイル情報 >= システムDB情報 比較処理
                if (sysDBverint < sysDBVerNum)
                {
                    Result = (short)swdFileCheck.FILECHECK_DBOLD;
                    return retcode;
                }

                // バージョン比較
                if (sysToolVer.Major == dbToolVer.Major)
                {
                    if (sysToolVer.Sub == dbToolVer.Sub)
                    {
                        if (sysToolVer.Build < dbToolVer.Build)
                        {
                            Result = (short)swdFileCheck.FILECHECK_SYSTEMOLD;
                            return retcode;
                        }
                    }
                    else if (sysToolVer.Sub < dbToolVer.Sub)
                    {
                        Result = (short)swdFileCheck.FILECHECK_SYSTEMOLD;
                        return retcode;
                    }

                }
                else if (sysToolVer.Major < dbToolVer.Major)
                {
                    Result = (short)swdFileCheck.FILECHECK_SYSTEMOLD;
                    return retcode;
                }
            }

            return retcode;
        }

        // ドット区切りバージョン情報　インポートパラメータ strversion 、　アウトパラメータ formatver
        public bool FormatVersion(string strversion, ref ToolVersion formatver)
        {
            bool retcode = true;

            string[] VerList = strversion.Split('.');
            if (VerList.Count() != 3)
            {
                return false;
            }

            // Parts parsed before a failure stay written into formatver, so its contents are only
            // valid when true is returned.
            if (Int64.TryParse(VerList[0], out formatver.Major) == false)
            {
                return false;
            }

            if (Int64.TryParse(VerList[1], out formatver.Sub) == false)
            {
                return false;
            }

            if (Int64.TryParse(VerList[2], out formatver.Build) == false)
            {
                return false;
            }

            return retcode;
        }

        #region ファイル名からDB種別
        /// <summary>
        /// ファイル名からDB種別
        /// </summary>
        public int GetDBFileType(string strFileName, ref string strType, ref string strSubType)
        {
            int retcode = 0;

            // The type is the text before the first underscore, e.g. "L_x_M..." gives type L;
            // names without an underscore are matched whole.
            string[] FnameArray = strFileName.Split('_');
            strType = "";
            strSubType = "";

            switch (FnameArray[0].ToString())
            {
                case AccdbType_Cmn:
                    {
                        strType = AccdbType_Cmn;
                    }
                    break;
                case AccdbType_M:
                    {
                        strType = AccdbType_M;
                    }
                    break;
                case AccdbType_Y:
                    {
                        strType = AccdbType_Y;
                    }
                    break;
                case AccdbType_O:
                    {
                        strType = AccdbType_O;
                    }
                    break;
                case AccdbType_OY:
                    {
                        strType = AccdbType_OY;
                    }
                    break;
                case AccdbType_L:
                    {
                        strType = AccdbType_L;
                    }
                    break;
                // An unknown type leaves strType empty and returns DB_INSERT_ACCDBTYPEERR.
                default:
                    {
                        retcode = DB_INSERT_ACCDBTYPEERR;
                    }
                    break;
            }

            // 制御編の場合だけサブ種別取得
            // ファイル名の要素が3つ未満の場合はエラー
            if (strType == AccdbType_L)
            {
                if (FnameArray.Count() < LangDBSubTypePos)
                {
                    retcode = DB_INSERT_ACCDBTYPEERR;
                    return retcode;
                }

                switch (FnameArray[LangDBSubTypePos - 1].ToString())
                {
                    case AccdbType_Cmn:
                        {
                            strSubType = AccdbType_Cmn;
                        }
                        break;
                    case AccdbType_M:
                        {
                            strSubType = AccdbType_M;
                        }
                        break;
                    case AccdbType_Y:
                        {
                            strSubType = AccdbType_Y;
                        }
                        break;
                    case AccdbType_O:
                        {
                            strSubType = AccdbType_O;
                        }
                        break;
                    case AccdbType_OY:
                        {
                            strSubType = AccdbType_OY;
                        }
                        break;
                    default:
                        {
                            retcode = DB_INSERT_ACCDBTYPEERR;
                        }
                        break;
                }
            }

            return retcode;
        }
        #endregion

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="type">ENOM定義</param>
        /// <param name="swdFileName"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns>DB_OK｜DB_NG</returns>
        public int WriteSupportModelLog(SupportModelLogType type, string swdFileName, object param1, object param2)
        {
            if (this._resourceService == null)
            {
                LogWrite("WriteSupportModelLog","Error:this._resourceService == null");
                return DB_LOGOUTPUTERR;
            }
            // All support-model logging goes through the injected resource service, checked above
            // so a missing service is logged to the debug log and reported as DB_LOGOUTPUTERR.
            return JaltaviaSupportModelManager.WriteSupportModelLog(
                this._resourceService,
                type,
                swdFileName,
                param1,
                param2);
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="logList"></param>
        /// <returns>DB_OK｜DB_NG</returns>
        public int GetLastLog(List<string> logList)
        {
            if (this._resourceService == null)
            {
                LogWrite("GetLastLog","Error:this._resourceService == null");
                return DB_LOGOUTPUTERR;
            }
            return JaltaviaSupportModelManager.GetSupportModelAddLog(
                this._resourceService,
                logList);
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="dispList"></param>
        /// <returns></returns>
        public int OutputLogFile(List<string> dispList)
        {
            if (this._resourceService == null)
            {
                LogWrite("OutputLogFile","Error:this._resourceService == null");
                return DB_LOGOUTPUTERR;
            }
            return JaltaviaSupportModelManager.SaveSupportModelLogFile(
                this._resourceService,
                dispList);
        }
    }
}
