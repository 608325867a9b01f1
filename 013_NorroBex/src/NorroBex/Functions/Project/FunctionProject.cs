/*
 * Manages a project held as an unpacked temporary folder. A CONFIG subfolder holds ConfigInfo.xml,
 * which lists component folders named Servo001 to Servo016, and each component folder holds an
 * Info.xml and a DATA subfolder. Saving writes the temp folder to a project file through
 * SaveTempFolderToProject. The component methods keep the component service and the temp folder in
 * step: they add or update components from ComponentInfo lists, in which the first entry is the
 * parent and the later entries are its members, and they publish add and update events. Path
 * fields start as empty strings, the temp folder path is filled on first use, and the MPE and
 * SWTrace folder paths are cached once built. The same folder list also drives counting members
 * against the limit of 16 and restoring components from the temp folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System.Xml.Serialization;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NorroBex.Functions.Project
{
    /// <summary>プロジェクトメニュー機能クラス
    /// </summary>
    public partial class FunctionProject : IFunctionProject
    {
        /// <summary>最大コンポーネント数
        /// </summary>
        private const int MAX_COMPONENT = 16;

        /// <summary>コンフィグフォルダ名
        /// </summary>
        private const string PROJ_FOLDER_NAME_CONFIG = "CONFIG";

        /// <summary>コンフィグファイル名
        /// </summary>
        private const string PROJ_FILE_NAME_CONFIG = "ConfigInfo.xml";

        /// <summary>コンポーネント情報ファイル名
        /// </summary>
        private const string PROJ_FILE_NAME_INFO = "Info.xml";

        /// <summary>コンポーネント固有データフォルダ名
        /// </summary>
        private const string PROJ_FOLDER_CONP_DATA = "DATA";

        /// <summary>コンポーネントフォルダ名の接頭辞
        /// </summary>
        private const string PROJ_FOLDER_PREFIX_COMP = "Servo";

        /// <summary>プロジェクトメニュー状態
        /// </summary>
        private ProjectMgrStatus m_ProjectStatus;

        /// <summary>イベント通知用機能オブジェクト
        /// </summary>
        private IEventAggregator m_eventAggregator;

        /// <summary>プロジェクトファイル名
        /// </summary>
        private string m_strProjectFilePath;

        /// <summary>一時フォルダ
        /// </summary>
        private string m_strTempPath;

        /// <summary>プロジェクト名
        /// </summary>
        private string m_strProjectName;

        /// <summary>コンポーネント管理機能オブジェクト
        /// </summary>
        private IComponentService m_componentService;

        /// <summary>サーボ機能オブジェクト
        /// </summary>
        private IFunctionServo m_funcServo;

        /// <summary>サーボIDリスト
        /// </summary>
        private List<uint> m_ServoIDList;

        /// <summary>MPEデータ格納フォルダパス
        /// </summary>
        private string m_strTempMpeFolderPath;

        /// <summary>Unityオブジェクト
        /// </summary>
        private IUnityContainer m_container;

        /// <summary>SWTraceフォルダ
        /// </summary>
        private string m_strTempSWTraceFolderPath;

        /// <summary>アプリケーション情報管理機能オブジェクト
        /// </summary>
        private IApplicationInfoService m_applicationInfoService;

        /// <summary>排他制御管理オブジェクト
        /// </summary>
        private IExclusiveControlService m_exclusiveControlService;

        /// <summary>プロジェクトファイル一時ファイル作成用ミューテックスオブジェクト
        /// </summary>
        private System.Threading.Mutex m_openedProjectFileMutex;

        /// <summary>コンストラクター
        /// </summary>
        /// <param name="container">[I-]ユニティコンテナー</param>
        /// <param name="eventAggregator">[I-]イベント通知オブジェクト</param>
        /// <param name="componentService">[I-]コンポーネント管理機能オブジェクト</param>
        /// <param name="funcServo">[I-]サーボ機能オブジェクト</param>
        /// <param name="applicationInfoService">[I-]アプリケーション情報管理機能オブジェクト</param>
        public FunctionProject(IUnityContainer container, IEventAggregator eventAggregator, IComponentService componentService, IFunctionServo funcServo, IApplicationInfoService applicationInfoService)
        {
            // The exclusive control service is taken from the container here, not passed in as the
            // other services are, so the container must already hold a registration for
            // IExclusiveControlService.
            m_eventAggregator = eventAggregator;
            m_componentService = componentService;
            m_funcServo = funcServo;
            m_applicationInfoService = applicationInfoService;
            m_exclusiveControlService = container.Resolve(typeof(IExclusiveControlService)) as IExclusiveControlService;

            // プロジェクトファイル一時ファイル作成用ミューテックスオブジェクト変数を初期化
            m_openedProjectFileMutex = null;

            m_container = container;

            // Resets status to NOT_OPEN and every path field to an empty string; the lazy getters
            // below test for "" rather than null, so this call must come before any of them can
            // run.
            InitializeProjectInfo();

            // The component service is capped at MAX_COMPONENT (16). GetComponentFolderName and
            // CheckProjectFileComponentNum use the same limit.
            m_componentService.SetComponentCapacity(MAX_COMPONENT);

            // The servo ID list stays null until a caller fills it. GetServoIDList builds a new
            // list rather than reusing this one.
            m_ServoIDList = null;
        }

        /// <summary>上書き保存を行う。
        /// </summary>
        /// <returns>[O-]ProjectMgrErrorCode.OK</returns>
        public virtual ProjectMgrErrorCode SaveProject()
        {
            ProjectMgrErrorCode errorCode;

            // With no current file path (an empty string after InitializeProjectInfo), nothing is
            // written and ERR_PROJECT_NOTEXIST is returned.
            if (string.IsNullOrWhiteSpace(this.m_strProjectFilePath))
            {
                errorCode = ProjectMgrErrorCode.ERR_PROJECT_NOTEXIST;
                return errorCode;
            }

            Debug.Print(string.Format("FunctionProject::SaveProject()"));

            // Writes to the current file with true as the second argument, where SaveAsProject
            // passes false for a new target.
            errorCode = this.SaveTempFolderToProject(m_strProjectFilePath, true);
            if (errorCode == ProjectMgrErrorCode.OK)
            {
                // The status moves to OPEN_SAVED only on OK. After a failed save the previous
                // status stays.
                m_ProjectStatus = ProjectMgrStatus.OPEN_SAVED;
            }

            return errorCode;
        }

        /// <summary>名前を付けてプロジェクトファイルへの書き出しを行う。
        /// </summary>
        /// <param name="in_strProjectFile">[I-]作成するプロジェクトファイル</param>
        /// <param name="in_bEnforce">[I-]false.既存のファイルは上書きを抑制</param>
        public virtual ProjectMgrErrorCode SaveAsProject(string in_strProjectFile, [MarshalAs(UnmanagedType.U1)] bool in_bEnforce)
        {
            ProjectMgrErrorCode errorCode;
            if (string.IsNullOrWhiteSpace(in_strProjectFile))
            {
                errorCode = ProjectMgrErrorCode.ERR_PROJECT_NOTEXIST;
                return errorCode;
            }

            Debug.Print(string.Format("FunctionProject::SaveAsProject() in_strProjectFile:[{0}]  in_bEnforce:{1}", in_strProjectFile, in_bEnforce));

            // An existing target file blocks the save unless in_bEnforce is true. For example,
            // "Line1.prj" already on disk with in_bEnforce false returns ERR_PROJECT_EXISTSAME
            // without writing anything.
            if (File.Exists(in_strProjectFile) && !in_bEnforce)
            {
                errorCode = ProjectMgrErrorCode.ERR_PROJECT_EXISTSAME;
                return errorCode;
            }

            errorCode = this.SaveTempFolderToProject(in_strProjectFile, false);
            if (errorCode == ProjectMgrErrorCode.OK)
            {
                // The path, name and status change only after a successful write, so a failed Save
                // As leaves the project on its previous file. The name drops the extension:
                // "Line1.prj" becomes "Line1".
                m_strProjectFilePath = in_strProjectFile;
                m_strProjectName = Path.GetFileNameWithoutExtension(in_strProjectFile);
                m_ProjectStatus = ProjectMgrStatus.OPEN_SAVED;
            }

            return errorCode;
        }

        /// <summary>プロジェクトの状態を取得する。
        /// </summary>
        /// <returns>[O-]プロジェクトメニュー状態</returns>
        public virtual ProjectMgrStatus GetProjectStatus()
        {
            // In simulator mode the status always reads NOT_OPEN, whatever m_ProjectStatus holds, so
            // callers see no project there.
            if (((IInterprocessComService)m_container.Resolve(typeof(IInterprocessComService))).AppExecMode == AppExecMode.Simulator)
            {
                return ProjectMgrStatus.NOT_OPEN;
            }
            return m_ProjectStatus;
        }

        /// <summary>プロジェクト名を取得する
        /// </summary>
        /// <returns>[O-]プロジェクト名</returns>
        public virtual string GetProjectName()
        {
            string strProjectName = "";
            // A NOT_OPEN project yields "". This test reads m_ProjectStatus directly, so unlike
            // GetProjectStatus it is not forced to NOT_OPEN in simulator mode.
            if (m_ProjectStatus != ProjectMgrStatus.NOT_OPEN)
            {
                // The name is filled lazily from the path and keeps the extension here. With
                // m_strProjectName empty and a path ending in "Line1.prj", the result is
                // "Line1.prj", not the "Line1" that SaveAsProject stores.
                if (string.IsNullOrEmpty(m_strProjectName))
                {
                    m_strProjectName = Path.GetFileName(m_strProjectFilePath);
                }
                strProjectName = m_strProjectName;
            }
            return strProjectName;
        }

        /// <summary>一時フォルダ内のファイル容量を取得する。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="in_strFilePath">[I-]相対パス</param>
        /// <returns>[O-]サイズ</returns>
        public virtual int GetSizeTmpFile(int in_nComponentID, string in_strFilePath)
        {
            int nSize = 0;

            Debug.Print(string.Format("FunctionProject::GetSizeTmpFile() in_nComponentID:{0}  in_strFilePath:[{1}]", in_nComponentID.ToString(), in_strFilePath));

            // Returns 0 for a blank relative path or a missing file. The file is looked up under
            // the component's DATA folder in the temp folder.
            if (!string.IsNullOrWhiteSpace(in_strFilePath))
            {
                // If the component's folder path cannot be built, GetCompDataFullPath returns "".
                // File.Exists("") is false, so the size stays 0.
                string strFileFullPath = this.GetCompDataFullPath(in_nComponentID, in_strFilePath);

                if (File.Exists(strFileFullPath))
                {
                    nSize = (int)(new FileInfo(strFileFullPath)).Length;
                }
            }
            return nSize;
        }

        /// <summary>MPE保持フォルダパスを生成する
        /// </summary>
        /// <returns>[O-]作成実行の成否</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MakeTempMpeFolderPath()
        {
            // m_strTempPathが設定されている前提
            if (m_strTempPath == null)
            {
                // 作成失敗！
                return false;
            }

            // The constructor leaves m_strTempPath as "", and Directory.Exists("") is false, so
            // before a temp folder exists this returns false and creates nothing.
            if (!Directory.Exists(m_strTempPath))
            {
                // 作成失敗！
                return false;
            }

            // Adds a fixed subfolder name to the temp path and creates it only if it is absent,
            // keeping any content already there.
            string strPath = m_strTempPath + @"\" + "MPE720 Ver.7";
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }

            // The path is cached only when the folder exists. GetTempMpeFolderPath relies on this
            // to decide whether to build it.
            m_strTempMpeFolderPath = strPath;

            // 作成成功！
            return true;
        }

        /// <summary>MPEデータ保持フォルダパスを取得する
        /// </summary>
        /// <returns>[O-]パス文字列</returns>
        public virtual string GetTempMpeFolderPath()
        {
            // Lazy build: an empty cache triggers MakeTempMpeFolderPath. On failure "" is returned
            // and the cache stays empty, so the next call tries again.
            if ((m_strTempMpeFolderPath == "") && !MakeTempMpeFolderPath())
            {
                return "";
            }
            return m_strTempMpeFolderPath;
        }

        /// <summary>SWTrace保持フォルダパスを取得する
        /// </summary>
        /// <returns>[O-]パス文字列</returns>
        public virtual string GetTempSWTraceFolderPath()
        {
            // Follows the same lazy pattern as GetTempMpeFolderPath. The result of
            // MakeTempSWTraceFolderPath decides between "" and the cached path.
            if ((m_strTempSWTraceFolderPath == "") && !MakeTempSWTraceFolderPath())
            {
                return "";
            }
            return m_strTempSWTraceFolderPath;
        }

        /// <summary>現在のプロジェクトファイルを取得する。
        /// </summary>
        /// <returns>[O-]プロジェクトファイル</returns>
        public virtual string GetProjectFilePath()
        {
            // Returns "" when no project file has been set, since InitializeProjectInfo stores ""
            // rather than null.
            return m_strProjectFilePath;
        }

        /// <summary>管理する情報を初期化する
        /// </summary>
        private void InitializeProjectInfo()
        {
            // Resets only the status and the five path and name strings. The component service,
            // the servo ID list and the mutex are left as they are.
            this.m_ProjectStatus = ProjectMgrStatus.NOT_OPEN;

            this.m_strProjectFilePath    = "";
            this.m_strTempPath           = "";
            this.m_strProjectName        = "";
            this.m_strTempMpeFolderPath  = "";
            this.m_strTempSWTraceFolderPath = "";
        }

        /// <summary>コンポーネント情報の新規追加
        /// </summary>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        /// <param name="in_strFolderName">フォルダ名</param>
        /// <param name="isGoonConnect">連続接続中に追加要求したコンポーネントかどうか</param>
        /// <returns>追加されたコンポーネントのID（失敗時はUint.MaxValue）</returns>
        private uint RequestAddComponent(List<ComponentInfo> in_infoList, string in_strFolderName, [MarshalAs(UnmanagedType.U1)] bool isGoonConnect)
        {
            // Returns uint.MaxValue when the list is null. A non-null list must hold at least one
            // entry, because entry 0 is read without a check.
            uint compID = uint.MaxValue;

            if (in_infoList != null)
            {
                // Entry 0 becomes a new top-level component (parent argument uint.MaxValue). Each
                // later entry is added as a member under that ID, so a list of 3 gives one parent
                // and two members.
                compID = m_componentService.AddComponent(uint.MaxValue);
                m_componentService.SetComponentComponentInfo(compID, in_infoList[0]);
                m_componentService.SetComponentIsGoonConnect(compID, isGoonConnect);

                for (int index = 1; index < in_infoList.Count; index++)
                {
                    uint compID2 = m_componentService.AddComponent(compID);
                    m_componentService.SetComponentComponentInfo(compID2, in_infoList[index]);
                }

                // The folder name is stored before the add event is published, so handlers of
                // AddComponentEvents can already read it.
                m_componentService.SetComponentFolderName(compID, in_strFolderName);

                m_eventAggregator.GetEvent<AddComponentEvents>().Publish(compID);
                // After the event, the ID is returned only if GetComponent still finds it.
                // Otherwise 65535 is returned.
                compID = ((m_componentService.GetComponent(compID) != null) ? compID : 65535u);
            }

            return compID;
        }

        /// <summary>コンポーネント情報の更新
        /// 追加済みのメンバー数と指定したメンバー数が異なる場合は失敗を返す
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="isGoonConnect">連続接続中に追加要求したコンポーネントかどうか</param>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        /// <returns>更新要求結果</returns>
        private bool RequestModComponent(uint in_nComponentID, List<ComponentInfo> in_infoList, [MarshalAs(UnmanagedType.U1)] bool isGoonConnect)
        {
            bool errorCode = false;

            if (in_infoList != null)
            {
                // uintList holds the IDs of the members already stored under this component, in
                // the order their info entries are assigned below.
                List<uint> uintList = m_componentService.GetComponentList(in_nComponentID);

                // 指定したメンバー数が一致する場合だけ実行
                // (追加済みのメンバー数 != 指定したメンバー数) なら何もしない
                if ((in_infoList.Count - 1) == uintList.Count)
                {
                    m_componentService.SetComponentComponentInfo(in_nComponentID, in_infoList[0]);
                    m_componentService.SetComponentIsGoonConnect(in_nComponentID, isGoonConnect);

                    for (int index = 1; index < in_infoList.Count; index++)
                    {
                        // Entry index pairs with member index-1, because entry 0 belongs to the
                        // parent itself.
                        m_componentService.SetComponentComponentInfo(uintList[index - 1], in_infoList[index]);
                    }

                    m_eventAggregator.GetEvent<UpdateComponentEvents>().Publish(in_nComponentID);

                    errorCode = true;
                }
            }

            return errorCode;
        }

        /// <summary>コンポーネント情報の接続再開
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        private bool RequestResumeComponent(uint in_nComponentID)
        {
            bool errorCode = false;

            // Resuming only clears the continuous-connection flag and publishes an update. An
            // unknown ID returns false without an event.
            if (m_componentService.GetComponent(in_nComponentID) != null)
            {
                m_componentService.SetComponentIsGoonConnect(in_nComponentID, false);
                m_eventAggregator.GetEvent<UpdateComponentEvents>().Publish(in_nComponentID);

                errorCode = true;
            }
            return errorCode;
        }

        /// <summary>コンポーネント情報とサーボ接続情報の一時フォルダへの追記
        /// </summary>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        /// <param name="out_strFolderName">[O-]フォルダ名</param>
        private bool AddTempComponentInfo(List<ComponentInfo> in_infoList, ref string out_strFolderName)
        {
            bool errorCode = false;

            if (in_infoList != null)
            {
                // The temp folder path is created lazily by MakeTempFolderPath when it is still
                // blank. If that fails, nothing is written.
                if (!string.IsNullOrWhiteSpace(m_strTempPath) || MakeTempFolderPath(ref m_strTempPath))
                {
                    if (!Directory.Exists(m_strTempPath))
                    {
                        Directory.CreateDirectory(m_strTempPath);
                    }

                    string strFullPath = string.Format(@"{0}\{1}", m_strTempPath, PROJ_FOLDER_NAME_CONFIG);
                    if (!Directory.Exists(strFullPath))
                    {
                        Directory.CreateDirectory(strFullPath);
                    }

                    // Picks the first unused ServoNNN folder. When all 16 exist it gets "", and no
                    // component is added.
                    string strConpFolderName = this.GetComponentFolderName();
                    if (strConpFolderName != "")
                    {
                        // ConfigInfo.xmlの更新
                        if (AddComponentToConfig(strConpFolderName))
                        {
                            // コンポーネントフォルダパスの構築
                            string strCompFolderPath = MakeComponentFolderPath(strConpFolderName);

                            // The out folder name is set only when the config update and the
                            // folder write both succeed. On any failure it keeps its incoming
                            // value.
                            if (this.UpdateTempComponentFolder(strCompFolderPath, in_infoList))
                            {
                                out_strFolderName = strConpFolderName;
                                errorCode = true;
                            }
                        }
                    }
                }
            }
            return errorCode;
        }

        /// <summary>コンポーネント情報とサーボ接続情報の一時フォルダへの変更
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        private bool ModTempComponentInfo(uint in_nComponentID, List<ComponentInfo> in_infoList)
        {
            bool errorCode = false;

            if (in_infoList != null)
            {
                // フォルダパスの生成
                string strCompFolderPath = MakeComponentFolderPath(m_componentService.GetComponentFolderName(in_nComponentID));

                // Rewrites the component's existing folder, found by its stored folder name.
                // ConfigInfo.xml is not touched, because the folder is already listed.
                errorCode = UpdateTempComponentFolder(strCompFolderPath, in_infoList) ? true : false;
            }
            return errorCode;
        }


        /// <summary>一時フォルダのコンポーネント更新
        /// </summary>
        /// <param name="in_strCompFolderPath">[I-]コンポーネントフォルダのパス</param>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool UpdateTempComponentFolder(string in_strCompFolderPath, List<ComponentInfo> in_infoList)
        {
            bool errorCode = false;

            // The folder is created first, and Info.xml is written only after that succeeds.
            // Either failure returns false.
            if (CreateTempComponentFolder(in_strCompFolderPath))
            {
                // Info.xmlのフルパスを構築
                string strInfoPath = MakeComponentInfoXMLFilePath(in_strCompFolderPath);
                if (SetComponentInfoToXML(strInfoPath, in_infoList))
                {
                    errorCode = true;
                }
            }
            return errorCode;
        }

        /// <summary>Config.xmlのパスの作成
        /// </summary>
        /// <returns>Config.xmlのパス</returns>
        private string MakeConfigXMLFilePath()
        {
            // 内部で使用する一時フォルダのパス取得に失敗している場合
            string strFullPath = "";
            // Builds "<temp>\CONFIG\ConfigInfo.xml", or "" while no temp folder path is set.
            if (!string.IsNullOrWhiteSpace(m_strTempPath))
            {
                strFullPath = string.Format(@"{0}\{1}\{2}", m_strTempPath, PROJ_FOLDER_NAME_CONFIG, PROJ_FILE_NAME_CONFIG);
            }
            return strFullPath;
        }

        /// <summary>コンポーネントフォルダのパスの作成
        /// </summary>
        /// <param name="in_strFolderName">[I-]フォルダ名</param>
        /// <returns>コンポーネントフォルダのパス</returns>
        private string MakeComponentFolderPath(string in_strFolderName)
        {
            // 内部で使用する一時フォルダのパス取得に失敗している場合
            string strFullPath = "";

            // Builds "<temp>\CONFIG\<folder name>", for example "<temp>\CONFIG\Servo002". It
            // returns "" while no temp folder path is set.
            if (!string.IsNullOrWhiteSpace(m_strTempPath))
            {
                strFullPath = string.Format(@"{0}\{1}\{2}", m_strTempPath, PROJ_FOLDER_NAME_CONFIG, in_strFolderName);
            }
            return strFullPath;
        }

        /// <summary>コンポーネントフォルダのパスの作成
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <returns>コンポーネントフォルダのパス</returns>
        private string MakeComponentFolderPath(uint in_nComponentID)
        {
            // コンポーネントフォルダの名作成
            return MakeComponentFolderPath(m_componentService.GetComponentFolderName(in_nComponentID));
        }

        /// <summary>コンポーネントフォルダ内のInfo.xmlのパスの作成
        /// </summary>
        /// <param name="in_strCompFolderPath">[I-]コンポーネントフォルダのパス</param>
        /// <returns>Info.xmlのパス</returns>
        private string MakeComponentInfoXMLFilePath(string in_strCompFolderPath)
        {
            string strFullPath = "";
            // A blank folder path gives "", so failures from the path builders pass through as "".
            if (!string.IsNullOrWhiteSpace(in_strCompFolderPath))
            {
                // フルパスを構築
                strFullPath = string.Format(@"{0}\{1}", in_strCompFolderPath, PROJ_FILE_NAME_INFO);
            }
            return strFullPath;
        }

        /// <summary>コンポーネント固有データのフルパスを作成する
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="strRelativePath">[I-]コンポーネントフォルダからの相対パス</param>
        /// <returns>フルパス</returns>
        private string GetCompDataFullPath(int in_nComponentID, string strRelativePath)
        {
            string strFullPath = "";
            // Example: a component stored with folder Servo002 and relative path "a\b.bin" gives
            // "<temp>\CONFIG\Servo002\DATA\a\b.bin". A blank relative path, or a folder path that
            // cannot be built, gives "".
            if (!string.IsNullOrWhiteSpace(strRelativePath))
            {
                // コンポーネントフォルダの名作成
                string strFolderPath = MakeComponentFolderPath(m_componentService.GetComponentFolderName((uint)in_nComponentID));

                if (strFolderPath != "")
                {
                    strFullPath = string.Format(@"{0}\{1}\{2}", strFolderPath, PROJ_FOLDER_CONP_DATA, strRelativePath);
                }
            }
            return strFullPath;
        }

        /// <summary>コンポーネントリスト先頭フォルダ名を取得する。
        /// </summary>
        /// <returns>フォルダ名。取得失敗はブランク文字</returns>
        private string GetComponentFolderName()
        {
            string strFolderName = "";
            for (int i = 0; i < MAX_COMPONENT; i++)
            {
                // D3 pads to three digits, so i = 0 gives "Servo001" and i = 15 gives "Servo016".
                // The scan stops at the first name whose folder does not exist.
                string strComponent = string.Format("{0}{1:D3}", PROJ_FOLDER_PREFIX_COMP, i + 1);
                string strFullPath = this.MakeComponentFolderPath(strComponent);
                // フォルダの有無を確認
                if (!Directory.Exists(strFullPath))
                {
                    strFolderName = strComponent;
                    break;
                }
            }
            return strFolderName;
        }

        /// <summary>コンポーネント情報を更新する
        /// </summary>
        /// <returns>成功：true、失敗：false</returns>
        private bool ExtractComponents()
        {
            bool errorCode = false;

            List<string> compFolderList = null;
            List<ComponentInfo> compInfoList = null;
            string strConfigPath = this.MakeConfigXMLFilePath();
            compFolderList = new List<string>();

            // The result depends only on reading the folder list from ConfigInfo.xml. The
            // per-folder results of GetComponentInfoFromXML and RequestAddComponent are not
            // checked.
            if (this.GetComponentFolderFromConfig(ref compFolderList))
            {
                for (var index = 0; index < compFolderList.Count; index++)
                {
                    // Info.xmlのフルパスを構築
                    string strInfoPath = MakeComponentInfoXMLFilePath(MakeComponentFolderPath(compFolderList[index]));
                    
                    compInfoList = new List<ComponentInfo>();

                    // 走査中のフォルダ（コンポーネント）から復元
                    this.GetComponentInfoFromXML(strInfoPath, ref compInfoList);

                    // Components restored from the temp folder are registered with the
                    // continuous-connection flag off, under the folder name they were read from.
                    this.RequestAddComponent(compInfoList, compFolderList[index], false);
                }

                errorCode = true;
            }

            return errorCode;
        }

        /// <summary>指定したフォルダの属性を除去する
        /// </summary>
        /// <param name="in_DirInfo">[I-]対象フォルダ</param>
        private static void RemoveReadonlyAttribute(DirectoryInfo in_DirInfo)
        {
            // Replaces the whole attribute set with Normal, not only the ReadOnly bit. It then
            // does the same for the files in this folder and recurses into each subfolder.
            if ((in_DirInfo.Attributes & FileAttributes.ReadOnly) != 0)
            {
                in_DirInfo.Attributes = FileAttributes.Normal;
            }

            int nIndex;
            FileInfo[] files = in_DirInfo.GetFiles();

            // フォルダ内ファイルを設定
            for (nIndex = 0; nIndex < files.Length; nIndex++)
            {
                if ((files[nIndex].Attributes & FileAttributes.ReadOnly) != 0)
                {
                    files[nIndex].Attributes = FileAttributes.Normal;
                }
            }

            DirectoryInfo[] subDirs = in_DirInfo.GetDirectories();

            // 再帰で処理
            for (nIndex = 0; nIndex < subDirs.Length; nIndex++)
            {
                RemoveReadonlyAttribute(subDirs[nIndex]);
            }
        }

        /// <summary>引数格納パスからファイルを削除する
        /// 読み取り属性は削除を考慮して削除する
        /// </summary>
        /// <param name="in_strFilePath">[I-]対象ファイル</param>
        private static void DeleteFile(string in_strFilePath)
        {
            // A blank path or a missing file is a no-op.
            if (!string.IsNullOrWhiteSpace(in_strFilePath))
            {
                if (File.Exists(in_strFilePath))
                {
                    FileInfo fileInfo = new FileInfo(in_strFilePath);
                    // Attributes are reset first so that a read-only file can still be deleted.
                    fileInfo.Attributes = FileAttributes.Normal;
                    fileInfo.Delete();
                }
            }
        }

        /// <summary>引数格納パスにあるフォルダと内部情報を削除する
        /// 読み取り属性は削除を考慮して削除する
        /// </summary>
        /// <param name="in_strFolderPath">[I-]対象フォルダ</param>
        private static void DeleteFolder(string in_strFolderPath)
        {
            if (!string.IsNullOrWhiteSpace(in_strFolderPath))
            {
                if (Directory.Exists(in_strFolderPath))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(in_strFolderPath);
                    // Read-only flags are cleared across the whole tree first, so the recursive
                    // delete does not stop on a read-only file or folder.
                    FunctionProject.RemoveReadonlyAttribute(dirInfo);
                    dirInfo.Delete(true);
                }
            }
        }

        /// <summary>２つのコンポーネント情報が異なるのかをチェックする
        /// </summary>
        /// <param name="infoListTemp">比較対象１</param>
        /// <param name="infoListComp">比較対象２</param>
        /// <returns>異なる：true、同一：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CheckIsApplyToProject(List<ComponentInfo> infoListTemp, List<ComponentInfo> infoListComp)
        {
            // Returns true when the lists differ. If either list is null, it returns false.
            const bool bFLG_ON = true;
            const bool bFLG_OFF = !bFLG_ON;
            bool errorCode = bFLG_OFF;

            if ((infoListTemp != null) && (infoListComp != null))
            {
                // A count difference alone marks the lists as different, and the field comparison
                // below then does not run.
                errorCode = (infoListTemp.Count != infoListComp.Count) ? bFLG_ON : bFLG_OFF;

                // Fields are compared only when the counts match and there are at least two
                // entries. Equal-count lists with zero or one entry report no difference.
                if ((errorCode == bFLG_OFF) && (2 <= infoListTemp.Count))
                {
                    ComponentInfo infoInProjectItem;
                    ComponentInfo infoInProjectItem2;

                    EvlavanServoAXIS_INFO objInProjectItem;
                    EvlavanServoAXIS_INFO objInProjectItem2;

                    EvlavanServoMP_OPEN_INFO objInProjectItem3;
                    EvlavanServoMP_OPEN_INFO objInProjectItem4;

                    int iterComponentIndex = 0;

                    if (0 < infoListTemp.Count)
                    {
                        // Walks the entries pairwise by index. The first differing field sets the
                        // result and breaks out, so later entries are not examined.
                        do
                        {
                            infoInProjectItem2 = infoListTemp[iterComponentIndex];
                            infoInProjectItem = infoListComp[iterComponentIndex];

                            if (infoInProjectItem2.DeviceType != infoInProjectItem.DeviceType)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (infoInProjectItem2.CMDeviceType != infoInProjectItem.CMDeviceType)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (infoInProjectItem2.BTONumber != infoInProjectItem.BTONumber)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (string.Compare(infoInProjectItem2.MDLConInfo.SerialNo, infoInProjectItem.MDLConInfo.SerialNo) != 0)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            objInProjectItem2 = infoInProjectItem.MDLConInfo.AxisInfo;
                            objInProjectItem = infoInProjectItem2.MDLConInfo.AxisInfo;

                            if (objInProjectItem.axis != objInProjectItem2.axis)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.servo != objInProjectItem2.servo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.y_mod != objInProjectItem2.y_mod)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.version != objInProjectItem2.version)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.devversion != objInProjectItem2.devversion)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.capacity != objInProjectItem2.capacity)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.motor != objInProjectItem2.motor)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.encoder != objInProjectItem2.encoder)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.en_version != objInProjectItem2.en_version)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.spec_ver != objInProjectItem2.spec_ver)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (objInProjectItem.sv_control_type != objInProjectItem2.sv_control_type)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            if (string.Compare(objInProjectItem.cSerialNo, objInProjectItem2.cSerialNo) != 0)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            EvlavanServoMDL_CONINFO info = infoInProjectItem.MDLConInfo;
                            objInProjectItem = info.AxisInfo;

                            info = infoInProjectItem2.MDLConInfo;
                            objInProjectItem2 = info.AxisInfo;

                            if (objInProjectItem2.lSeriesID != objInProjectItem.lSeriesID)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            // The option count comes from the infoListTemp entry. Since equal
                            // counts are required just below, the option loop indexes clsOption on
                            // both sides up to that count.
                            ushort nOption = objInProjectItem2.nOptionNum;
                            if (nOption != objInProjectItem.nOptionNum)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem2.exaddr != objInProjectItem.exaddr)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem2.inputMask != objInProjectItem.inputMask)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem2.outputMask != objInProjectItem.outputMask)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            // A break inside the option loop leaves only that inner loop. The
                            // check after it carries the mismatch out of the outer loop.
                            int nOptionIndex = 0;
                            uint nOptionCount = nOption;
                            if (0 < nOptionCount)
                            {
                                EvlavanServoOPTION_INFO objInProjectItem5;
                                EvlavanServoOPTION_INFO objInProjectItem6;
                                do
                                {
                                    objInProjectItem6 = objInProjectItem.clsOption[nOptionIndex];
                                    objInProjectItem5 = objInProjectItem2.clsOption[nOptionIndex];
                                    if (objInProjectItem5.option != objInProjectItem6.option)
                                    {
                                        errorCode = bFLG_ON;
                                        break;
                                    }

                                    if (objInProjectItem5.op_y_mod != objInProjectItem6.op_y_mod)
                                    {
                                        errorCode = bFLG_ON;
                                        break;
                                    }

                                    if (objInProjectItem5.op_version != objInProjectItem6.op_version)
                                    {
                                        errorCode = bFLG_ON;
                                        break;
                                    }

                                    nOptionIndex++;
                                }
                                while (nOptionIndex < nOptionCount);
                            }

                            // 差異が見つかっている場合はここで抜ける
                            if (errorCode == bFLG_ON)
                            {
                                break;
                            }

                            // The MP connection block is compared field by field: CPU, network,
                            // station and unit numbers, then IP address, timeout, circuit, axis
                            // number and master type.
                            objInProjectItem4 = infoInProjectItem.MDLConInfo.MP;
                            objInProjectItem3 = infoInProjectItem2.MDLConInfo.MP;

                            if (objInProjectItem3.nCpuNo != objInProjectItem4.nCpuNo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem3.nNetworkNo != objInProjectItem4.nNetworkNo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem3.nStationNo != objInProjectItem4.nStationNo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem3.nUnitNo != objInProjectItem4.nUnitNo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (string.Compare(objInProjectItem3.IPAddress, objInProjectItem4.IPAddress) != 0)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            objInProjectItem4 = infoInProjectItem.MDLConInfo.MP;
                            objInProjectItem3 = infoInProjectItem2.MDLConInfo.MP;

                            if (objInProjectItem3.nTimeOut != objInProjectItem4.nTimeOut)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem3.nCirNo != objInProjectItem4.nCirNo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem3.nAxisNo != objInProjectItem4.nAxisNo)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }

                            if (objInProjectItem3.nMasterType != objInProjectItem4.nMasterType)
                            {
                                errorCode = bFLG_ON;
                                break;
                            }
                            ++iterComponentIndex;
                        }
                        while (iterComponentIndex < infoListTemp.Count);
                    }
                }
            }

            return errorCode;
        }

        /// <summary>デバイス内のサーボリストを取得する
        /// </summary>
        /// <param name="out_ServoIDList">[O-]サーボID格納エリア</param>
        /// <returns>正常に取得できた場合は「真」。取得失敗の場合は「偽」</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool GetServoIDList(ref List<uint> out_ServoIDList)
        {
            uint[] axisIdList = null;
            uint[] servoNoList = null;
            ushort axisNum = 0;

            bool errorCode = false;

            // A nonzero return means success. The count sizes both arrays passed to the ID query,
            // so the query must fill no more than axisNum entries.
            if (m_funcServo.YeGetServopackNumberIF(ref axisNum) != 0)
            {
                axisIdList = new uint[axisNum];
                servoNoList = new uint[axisNum];

                if (m_funcServo.YeGetServopackIdListIF(ref axisIdList, ref servoNoList) != 0)
                {
                    // Only the axis IDs are copied. The servo numbers are discarded, and the ref
                    // list is left untouched whenever either query fails.
                    out_ServoIDList = new List<uint>(axisIdList.Length);

                    // 取得したサーボに順に問い合わせを実行
                    for (int nIndex = 0; nIndex < axisIdList.Length; nIndex++)
                    {
                        out_ServoIDList.Add(axisIdList[nIndex]);
                    }

                    errorCode = true;
                }
            }

            return errorCode;
        }

        /// <summary>プロジェクトファイルのコンポーネント数が「１６」以下であることのチェック
        /// </summary>
        /// <returns>エラーなし：ProjectMgrErrorCode.OK</returns>
        private ProjectMgrErrorCode CheckProjectFileComponentNum()
        {
            // 処理結果
            ProjectMgrErrorCode errorCode = ProjectMgrErrorCode.OK;

            // 走査中のフォルダ（コンポーネント）から情報を取得
            List<string> compFolderList = null;
            List<ComponentInfo> compInfoList = null;

            // 展開されたメンバー数
            int compInfoCount = 0;

            // Config.xmlのパスの取得
            string strConfigPath = this.MakeConfigXMLFilePath();

            compFolderList = new List<string>();

            // A failure to read the folder list from ConfigInfo.xml gives ERR_PROJECT_OTHER, and
            // no counting is done.
            if (!this.GetComponentFolderFromConfig(ref compFolderList))
            {
                errorCode = ProjectMgrErrorCode.ERR_PROJECT_OTHER;
            }
            else
            {
                for (var index = 0; index < compFolderList.Count; index++)
                {
                    // フォルダ内のInfo.xmlを展開してInfoのフルパスを作成
                    string strInfoPath = MakeComponentInfoXMLFilePath(MakeComponentFolderPath(compFolderList[index]));

                    compInfoList = new List<ComponentInfo>();

                    // 走査中のフォルダ（コンポーネント）から取得
                    this.GetComponentInfoFromXML(strInfoPath, ref compInfoList);

                    // 加算
                    compInfoCount += (compInfoList.Count - 1);
                }

                // 最大数から外れている場合はエラー
                if (MAX_COMPONENT < compInfoCount)
                {
                    errorCode = ProjectMgrErrorCode.ERR_PROJECT_TOTALAXISOVER;
                }
            }

            return errorCode;
        }
    }
}
