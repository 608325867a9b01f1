/*
 * Manages a project whose working copy lives in a per-project temporary folder: a project file is
 * a zip that is unpacked into that folder on open and re-zipped from it on save. Servo packs are
 * added, changed and removed through the component service, and each change is mirrored into the
 * folder as a component folder plus an entry in the ConfigInfo.xml folder list, with its Info.xml
 * describing the pack and its axes. A named mutex per project file, obtained from the
 * exclusive-control service, keeps one file from being opened or saved-as by two holders at once.
 * The open file's mutex is kept in m_openedProjectFileMutex until ClearProject or a successful
 * save-as releases it. Every entry point that starts a project first calls ClearProject, so
 * components, temp folder and lock are torn down before new state is built.
 */
using System;
using System.Collections.Generic;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using System.Xml.Serialization;
using System.IO;
using System.IO.Compression;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace NorroBex.Functions.Project
{
    public partial class FunctionProject
    {
        /// <summary>プロジェクトを新規作成する。
        /// </summary>
        /// <returns>[O-]ProjectMgrErrorCode.OK</returns>
        public virtual ProjectMgrErrorCode NewProject()
        {
            // Closing first matters: ClearProject removes all components, deletes the old temp
            // folder and releases the old file lock before a new folder is made.
            Debug.Print(string.Format("FunctionProject::NewProject()"));

            // 現在のプロジェクトを閉じてから、空の一時フォルダを用意する
            this.ClearProject();

            // MakeTempFolderPath stores the new path in m_strTempPath, which
            // SetComponentFolderToConfig needs; the short-circuit skips the config write when no
            // folder was made. Writing an empty list gives the new project a ConfigInfo.xml with
            // no component folders.
            if (!this.MakeTempFolderPath(ref m_strTempPath) || !this.SetComponentFolderToConfig(new List<string>()))
            {
                // Called on failure just as ClearProject ends, so a failed new project leaves
                // nothing open.
                this.InitializeProjectInfo();
                return ProjectMgrErrorCode.ERR_PROJECT_NOTEMPFOLDER;
            }

            // ファイルを持たないプロジェクト（上書き保存不可、名前を付けて保存のみ可）
            m_ProjectStatus = ProjectMgrStatus.OPEN_NOTSAVE;
            // ProjectMgrErrorCode.OK is returned only when both the folder and the empty config
            // were created.
            return ProjectMgrErrorCode.OK;
        }

        /// <summary>プロジェクトファイルを開く。
        /// </summary>
        /// <param name="in_strProjectFile">[I-]プロジェクトファイル</param>
        /// <returns>[O-]ProjectMgrErrorCode.OK</returns>
        public virtual ProjectMgrErrorCode OpenProject(string in_strProjectFile)
        {
            // Null, empty and whitespace names are rejected before any file system access.
            if (string.IsNullOrWhiteSpace(in_strProjectFile))
            {
                return ProjectMgrErrorCode.ERR_PROJECT_NONAME;
            }
            if (!File.Exists(in_strProjectFile))
            {
                // The current project stays open when the file is missing, since ClearProject has
                // not run yet.
                return ProjectMgrErrorCode.ERR_PROJECT_NOTEXIST;
            }

            Debug.Print(string.Format("FunctionProject::OpenProject() in_strProjectFile:[{0}]", in_strProjectFile));

            // 他で開かれているプロジェクトファイルは開かない
            ProjectMgrErrorCode errorCode = ProjectMgrErrorCode.OK;
            // Ownership is taken before ClearProject, so a file that is in use or has too long a
            // path fails here and leaves the current project untouched.
            Mutex mutex = this.GetProjectFileOwnership(in_strProjectFile, ref errorCode);
            if (mutex == null)
            {
                return errorCode;
            }

            // From here on the previous project is gone, so every failure below must end in the
            // cleared state handled in the else branch.
            this.ClearProject();

            // Preset so that a failed temp folder creation falls straight through to the failure
            // branch with this code.
            errorCode = ProjectMgrErrorCode.ERR_PROJECT_NOTEMPFOLDER;
            if (this.MakeTempFolderPath(ref m_strTempPath))
            {
                try
                {
                    // プロジェクトファイル（zip）を一時フォルダへ展開する
                    using (ZipArchive archive = ZipFile.OpenRead(in_strProjectFile))
                    {
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            // Zip entry names use '/', so they are converted to backslashes under
                            // the temp folder; an entry "dir/sub/file.xml" becomes
                            // "<temp>\dir\sub\file.xml".
                            string strFullPath = string.Format(@"{0}\{1}", m_strTempPath, entry.FullName.Replace('/', '\\'));
                            // The parent directory is created for every entry, so nested files can
                            // be written even when the archive has no separate directory entries.
                            Directory.CreateDirectory(Path.GetDirectoryName(strFullPath));
                            // An entry with an empty Name is a directory entry (its full name ends
                            // in '/'), so only its directory is created and nothing is extracted.
                            if (entry.Name != "")
                            {
                                entry.ExtractToFile(strFullPath, true);
                            }
                        }
                    }
                    // The component count check runs only after the whole archive extracted
                    // without one of the caught exceptions.
                    errorCode = this.CheckProjectFileComponentNum();
                }
                catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException || ex is NotSupportedException)
                {
                    // Unreadable, corrupt or inaccessible archives and bad paths all map to one
                    // generic error; other exception types are not caught here.
                    errorCode = ProjectMgrErrorCode.ERR_PROJECT_OTHER;
                }

                // ExtractComponents runs only when extraction and the count check both returned
                // OK.
                if ((errorCode == ProjectMgrErrorCode.OK) && !this.ExtractComponents())
                {
                    errorCode = ProjectMgrErrorCode.ERR_PROJECT_OTHER;
                }
            }

            if (errorCode == ProjectMgrErrorCode.OK)
            {
                // On success the lock moves into m_openedProjectFileMutex, where
                // ReleaseProjectFileOwnership will later release it.
                m_strProjectFilePath = in_strProjectFile;
                m_strProjectName = Path.GetFileNameWithoutExtension(in_strProjectFile);
                m_ProjectStatus = ProjectMgrStatus.OPEN_SAVED;
                m_openedProjectFileMutex = mutex;
            }
            else
            {
                // 開けなかった場合は何も開いていない状態に戻す
                FunctionProject.DeleteFolder(m_strTempPath);
                // Cleared state is restored and the lock taken above is given up, so the file can
                // be opened again later.
                this.InitializeProjectInfo();
                mutex.ReleaseMutex();
                mutex.Dispose();
            }
            return errorCode;
        }

        /// <summary>サーボパックを追加する。
        /// </summary>
        /// <param name="in_infoList">[I-]コンポーネント情報（先頭はサーボパック、以降は軸）</param>
        /// <param name="out_nLastComponentID">[O-]追加したコンポーネントID</param>
        /// <param name="isGoonConnect">[I-]連続接続中に追加要求したコンポーネントかどうか</param>
        /// <returns>[O-]成功：true、失敗：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool AddServoPack(List<ComponentInfo> in_infoList, ref int out_nLastComponentID, [MarshalAs(UnmanagedType.U1)] bool isGoonConnect)
        {
            // Stays false unless the component service accepts the pack and returns a usable ID.
            bool errorCode = false;
            string strFolderName = "";

            // AddTempComponentInfo must succeed first; it supplies the folder name that the
            // failure path needs for cleanup.
            Debug.Print(string.Format("FunctionProject::AddServoPack() isGoonConnect:{0}", isGoonConnect));

            // 一時フォルダへ書き込んでから、コンポーネントを追加する
            if (this.AddTempComponentInfo(in_infoList, ref strFolderName))
            {
                uint compID = this.RequestAddComponent(in_infoList, strFolderName, isGoonConnect);
                // Both uint.MaxValue and 65535 are treated as a refused add.
                if ((compID != uint.MaxValue) && (compID != 65535u))
                {
                    // out_nLastComponentID is written only on success; on failure the caller's
                    // value is left as passed.
                    out_nLastComponentID = (int)compID;

                    // 接続で構成が持ったサーボの軸情報を一時フォルダへ書き込む
                    List<ComponentInfo> infoList = new List<ComponentInfo> { m_componentService.GetComponentComponentInfo(compID) };
                    // Info is read back from the service: the pack itself first, then each ID from
                    // GetComponentList in that order, matching the list layout the caller passed
                    // in.
                    m_componentService.GetComponentList(compID).ForEach(id => infoList.Add(m_componentService.GetComponentComponentInfo(id)));
                    // The temp Info.xml is overwritten with what the service now holds rather than
                    // what the caller asked for; its result does not affect the return value.
                    this.ModTempComponentInfo(compID, infoList);

                    // 未オープンなら、ファイルを持たないプロジェクトになる
                    if (m_ProjectStatus == ProjectMgrStatus.NOT_OPEN)
                    {
                        // Adding a pack with no project open starts an unsaved project; an already
                        // open project keeps its status.
                        m_ProjectStatus = ProjectMgrStatus.OPEN_NOTSAVE;
                    }
                    errorCode = true;
                }
                else
                {
                    // 追加されなかったコンポーネントを一時フォルダから取り除く
                    this.DeleteTempComponentInfo(strFolderName);
                }
            }
            // false covers both a failed temp write and a refused add; in the refused case the
            // folder and its config entry have been removed again.
            return errorCode;
        }

        /// <summary>サーボパックの情報を変更する。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        /// <param name="isGoonConnect">[I-]連続接続中に変更要求したコンポーネントかどうか</param>
        /// <returns>[O-]成功：true、失敗：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ModServoPack(int in_nComponentID, List<ComponentInfo> in_infoList, [MarshalAs(UnmanagedType.U1)] bool isGoonConnect)
        {
            bool errorCode = false;
            // The int ID is reinterpreted as uint for the service, the reverse of the cast in
            // AddServoPack.
            uint nComponentID = (uint)in_nComponentID;

            // If the service rejects the change, false is returned and the temp folder is not
            // touched.
            if (this.RequestModComponent(nComponentID, in_infoList, isGoonConnect))
            {
                // 接続し直した構成の情報が一時フォルダの情報と異なる場合だけ、一時フォルダを更新する
                List<ComponentInfo> infoList = new List<ComponentInfo> { m_componentService.GetComponentComponentInfo(nComponentID) };
                m_componentService.GetComponentList(nComponentID).ForEach(id => infoList.Add(m_componentService.GetComponentComponentInfo(id)));
                List<ComponentInfo> infoListTemp = new List<ComponentInfo>();
                // The stored Info.xml is read into infoListTemp; its result is ignored, so an
                // unreadable file leaves the list empty for the comparison.
                this.GetComponentInfoFromXML(MakeComponentInfoXMLFilePath(MakeComponentFolderPath(nComponentID)), ref infoListTemp);

                // When CheckIsApplyToProject returns false the result is true with no write;
                // otherwise it is the result of rewriting the temp Info.xml.
                errorCode = !this.CheckIsApplyToProject(infoListTemp, infoList) || this.ModTempComponentInfo(nComponentID, infoList);
            }
            return errorCode;
        }

        /// <summary>変更途中のサーボパックの接続を再開する。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        public virtual void ResumeServoPack(int in_nComponentID)
        {
            // No temp folder work is done here; the call goes straight to RequestResumeComponent.
            this.RequestResumeComponent((uint)in_nComponentID);
        }

        /// <summary>サーボパックを削除する。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <returns>[O-]成功：true、失敗：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DeleteServoPack(int in_nComponentID)
        {
            bool errorCode = false;
            uint nComponentID = (uint)in_nComponentID;

            // An unknown ID returns false and changes nothing.
            if (m_componentService.GetComponent(nComponentID) != null)
            {
                // 一時フォルダから取り除いてから、コンポーネント（メンバーを含む）を削除する
                this.DeleteTempComponentInfo(m_componentService.GetComponentFolderName(nComponentID));
                // The event is published before RemoveComponent, so subscribers still see the
                // component in the service.
                m_eventAggregator.GetEvent<RemoveComponentEvents>().Publish(nComponentID);
                // The return value reflects only RemoveComponent; the temp folder has already been
                // removed either way.
                errorCode = m_componentService.RemoveComponent(nComponentID);
            }
            return errorCode;
        }

        /// <summary>サーボを追加できるかをチェックする。
        /// </summary>
        /// <param name="in_nAddNum">[I-]追加する軸数</param>
        /// <returns>[O-]追加後も最大コンポーネント数以下：true</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CheckAddComponentNum(int in_nAddNum)
        {
            // 追加済みの軸数に追加数を加えて最大数と比較する
            return (m_componentService.GetAxisComponentIDList().Count + in_nAddNum) <= MAX_COMPONENT;
        }

        /// <summary>一時フォルダ内のファイルを読み込む。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="in_strFilePath">[I-]相対パス</param>
        /// <param name="out_buffer">[O-]ファイルの内容</param>
        /// <returns>[O-]成功：true、失敗：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ReadTmpFile(int in_nComponentID, string in_strFilePath, ref byte[] out_buffer)
        {
            // The component ID and relative path are resolved to a file inside the temp folder by
            // GetCompDataFullPath.
            string strFileFullPath = this.GetCompDataFullPath(in_nComponentID, in_strFilePath);
            if (!File.Exists(strFileFullPath))
            {
                // out_buffer is left as passed whenever false is returned.
                return false;
            }

            try
            {
                out_buffer = File.ReadAllBytes(strFileFullPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
            return true;
        }

        /// <summary>一時フォルダ内へファイルを書き込む。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="in_strFilePath">[I-]相対パス</param>
        /// <param name="in_buffer">[I-]書き込むデータ</param>
        /// <param name="in_nSize">[I-]書き込むサイズ</param>
        /// <returns>[O-]成功：true、失敗：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool WriteTmpFile(int in_nComponentID, string in_strFilePath, byte[] in_buffer, int in_nSize)
        {
            // An empty path from GetCompDataFullPath or a null buffer fails before anything is
            // created.
            string strFileFullPath = this.GetCompDataFullPath(in_nComponentID, in_strFilePath);
            if ((strFileFullPath == "") || (in_buffer == null))
            {
                return false;
            }

            try
            {
                // Missing parent directories are created so that new relative paths can be
                // written.
                Directory.CreateDirectory(Path.GetDirectoryName(strFileFullPath));
                using (FileStream stream = new FileStream(strFileFullPath, FileMode.Create, FileAccess.Write))
                {
                    // Only in_nSize bytes are written; FileMode.Create truncates any previous
                    // contents first.
                    stream.Write(in_buffer, 0, in_nSize);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return false;
            }
            return true;
        }

        /// <summary>一時フォルダ内のファイルを削除する。
        /// </summary>
        /// <param name="in_nComponentID">[I-]コンポーネントID</param>
        /// <param name="in_strFilePath">[I-]相対パス</param>
        /// <returns>[O-]成功：true、ファイルなし：false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DeleteTmpFile(int in_nComponentID, string in_strFilePath)
        {
            string strFileFullPath = this.GetCompDataFullPath(in_nComponentID, in_strFilePath);
            if (!File.Exists(strFileFullPath))
            {
                // false means only that the file did not exist; the result of the delete itself is
                // not checked.
                return false;
            }
            FunctionProject.DeleteFile(strFileFullPath);
            return true;
        }

        /// <summary>SWTrace保持フォルダパスを生成する
        /// </summary>
        /// <returns>[O-]作成実行の成否</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MakeTempSWTraceFolderPath()
        {
            // m_strTempPathが設定されている前提
            if ((m_strTempPath == null) || !Directory.Exists(m_strTempPath))
            {
                // 作成失敗！
                return false;
            }

            // The folder sits inside the temp folder, so SaveTempFolderToProject zips its contents
            // into the project file.
            string strPath = m_strTempPath + @"\" + "SWTrace";
            if (!Directory.Exists(strPath))
            {
                // CreateDirectory is not guarded, so its exceptions reach the caller.
                Directory.CreateDirectory(strPath);
            }

            // Stored only after the folder exists; on false the previous value is kept.
            m_strTempSWTraceFolderPath = strPath;

            // 作成成功！
            return true;
        }

        /// <summary>一時フォルダの内容をプロジェクトファイルへ書き出す
        /// </summary>
        /// <param name="in_strProjectFile">[I-]プロジェクトファイル</param>
        /// <param name="in_bOverWrite">[I-]true.現在のプロジェクトファイルへの上書き</param>
        /// <returns>[O-]ProjectMgrErrorCode.OK</returns>
        private ProjectMgrErrorCode SaveTempFolderToProject(string in_strProjectFile, [MarshalAs(UnmanagedType.U1)] bool in_bOverWrite)
        {
            ProjectMgrErrorCode errorCode = ProjectMgrErrorCode.OK;

            // Nothing can be saved without an existing temp folder.
            if (string.IsNullOrWhiteSpace(m_strTempPath) || !Directory.Exists(m_strTempPath))
            {
                return ProjectMgrErrorCode.ERR_PROJECT_NOTEMPFOLDER;
            }

            // 別名の保存では、保存先のプロジェクトファイルを排他する
            Mutex mutex = null;
            // An overwrite reuses the lock already held for the open file, so a new one is taken
            // only for a save-as target.
            if (!in_bOverWrite)
            {
                mutex = this.GetProjectFileOwnership(in_strProjectFile, ref errorCode);
                if (mutex == null)
                {
                    return errorCode;
                }
            }

            // 作業ファイルへ圧縮してから、プロジェクトファイルと置き換える
            string strWorkFile = in_strProjectFile + ".tmp";
            try
            {
                // ZipFile.CreateFromDirectory throws if its destination already exists, so a
                // leftover work file is removed first.
                FunctionProject.DeleteFile(strWorkFile);
                ZipFile.CreateFromDirectory(m_strTempPath, strWorkFile);
                FunctionProject.DeleteFile(in_strProjectFile);
                // File.Move needs the destination to be free, which is why the old project file is
                // deleted just before.
                File.Move(strWorkFile, in_strProjectFile);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException || ex is ArgumentException)
            {
                // The partial work file is removed; if the failure came after the old file was
                // deleted, that file is not restored here.
                FunctionProject.DeleteFile(strWorkFile);
                errorCode = ProjectMgrErrorCode.ERR_PROJECT_OTHER;
            }

            if (mutex != null)
            {
                if (errorCode == ProjectMgrErrorCode.OK)
                {
                    // 以後は保存先のファイルを排他する
                    this.ReleaseProjectFileOwnership();
                    m_openedProjectFileMutex = mutex;
                }
                else
                {
                    // A failed save-as gives up the target lock so the file stays available.
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                }
            }
            return errorCode;
        }

        /// <summary>一時フォルダパスを生成する
        /// </summary>
        /// <param name="out_strTempPath">[O-]一時フォルダパス</param>
        /// <returns>[O-]作成実行の成否</returns>
        private bool MakeTempFolderPath(ref string out_strTempPath)
        {
            // プロジェクト毎に重複しないフォルダを作成する
            string strPath = string.Format(@"{0}\{1}\{2}", Path.GetTempPath().TrimEnd('\\', '/'), "NorroBex", Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(strPath);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // 作成失敗！
                return false;
            }

            // out_strTempPath is assigned only on success, so a failure leaves m_strTempPath
            // unchanged when passed by ref.
            out_strTempPath = strPath;
            return true;
        }

        /// <summary>ConfigInfo.xmlへコンポーネントフォルダを追加する
        /// </summary>
        /// <param name="in_strFolderName">[I-]フォルダ名</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool AddComponentToConfig(string in_strFolderName)
        {
            // ConfigInfo.xmlが無い場合は、空のリストから作成する
            List<string> compFolderList = new List<string>();
            // An existing but unreadable ConfigInfo.xml fails here rather than being replaced by a
            // list holding only the new folder.
            if (File.Exists(this.MakeConfigXMLFilePath()) && !this.GetComponentFolderFromConfig(ref compFolderList))
            {
                return false;
            }

            // The new name is appended to the end of the stored list and the whole list is written
            // back.
            compFolderList.Add(in_strFolderName);
            return this.SetComponentFolderToConfig(compFolderList);
        }

        /// <summary>一時フォルダのコンポーネントフォルダ（固有データフォルダを含む）を作成する
        /// </summary>
        /// <param name="in_strCompFolderPath">[I-]コンポーネントフォルダのパス</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool CreateTempComponentFolder(string in_strCompFolderPath)
        {
            if (string.IsNullOrWhiteSpace(in_strCompFolderPath))
            {
                return false;
            }

            // Creating the data folder also creates the component folder itself as its parent.
            string strDataPath = string.Format(@"{0}\{1}", in_strCompFolderPath, PROJ_FOLDER_CONP_DATA);
            if (!Directory.Exists(strDataPath))
            {
                Directory.CreateDirectory(strDataPath);
            }
            return true;
        }

        /// <summary>コンポーネント情報をInfo.xmlへ書き出す
        /// </summary>
        /// <param name="in_strInfoPath">[I-]Info.xmlのパス</param>
        /// <param name="in_infoList">[I-]コンポーネント情報</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool SetComponentInfoToXML(string in_strInfoPath, List<ComponentInfo> in_infoList)
        {
            ComponentInfoData data = new ComponentInfoData();
            // The name stored is that of the folder holding Info.xml; "<temp>\Comp1\Info.xml"
            // gives "Comp1".
            data.Name = Path.GetFileName(Path.GetDirectoryName(in_strInfoPath));
            data.Component = in_infoList;
            return WriteXML(in_strInfoPath, data);
        }

        /// <summary>ConfigInfo.xmlからコンポーネントフォルダ名のリストを取得する
        /// </summary>
        /// <param name="out_compFolderList">[O-]フォルダ名リスト</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool GetComponentFolderFromConfig(ref List<string> out_compFolderList)
        {
            // null means either no ConfigInfo.xml or a read or deserialize failure; the two are
            // not told apart.
            ConfigInfoData data = ReadXML<ConfigInfoData>(this.MakeConfigXMLFilePath());
            if (data == null)
            {
                return false;
            }

            if (data.Folder != null)
            {
                // Names are appended to the caller's list rather than replacing it, so callers
                // pass an empty list; a missing Folder element counts as no folders.
                out_compFolderList.AddRange(data.Folder);
            }
            return true;
        }

        /// <summary>Info.xmlからコンポーネント情報を取得する
        /// </summary>
        /// <param name="in_strInfoPath">[I-]Info.xmlのパス</param>
        /// <param name="out_infoList">[O-]コンポーネント情報</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool GetComponentInfoFromXML(string in_strInfoPath, ref List<ComponentInfo> out_infoList)
        {
            // Like the config read, a missing file and a bad file both give false and leave
            // out_infoList unchanged.
            ComponentInfoData data = ReadXML<ComponentInfoData>(in_strInfoPath);
            if (data == null)
            {
                return false;
            }

            if (data.Component != null)
            {
                out_infoList.AddRange(data.Component);
            }
            return true;
        }

        /// <summary>ConfigInfo.xmlへコンポーネントフォルダ名のリストを書き出す
        /// </summary>
        /// <param name="in_compFolderList">[I-]フォルダ名リスト</param>
        /// <returns>真：成功、偽：失敗</returns>
        private bool SetComponentFolderToConfig(List<string> in_compFolderList)
        {
            // Needs the temp path, which is why NewProject makes the temp folder before calling
            // this.
            if (string.IsNullOrWhiteSpace(m_strTempPath))
            {
                return false;
            }
            string strFullPath = string.Format(@"{0}\{1}", m_strTempPath, PROJ_FOLDER_NAME_CONFIG);
            if (!Directory.Exists(strFullPath))
            {
                // The config folder is created on demand so the first write into a fresh temp
                // folder succeeds.
                Directory.CreateDirectory(strFullPath);
            }

            ConfigInfoData data = new ConfigInfoData();
            // The file is replaced with exactly this list; callers read, modify and pass back the
            // whole list.
            data.Folder = in_compFolderList;
            return WriteXML(this.MakeConfigXMLFilePath(), data);
        }

        /// <summary>コンポーネントフォルダを一時フォルダとConfigInfo.xmlから取り除く
        /// </summary>
        /// <param name="in_strFolderName">[I-]フォルダ名</param>
        private void DeleteTempComponentInfo(string in_strFolderName)
        {
            // フォルダ名が無い場合はCONFIGフォルダを消さないように何もしない
            if (string.IsNullOrWhiteSpace(in_strFolderName))
            {
                return;
            }

            List<string> compFolderList = new List<string>();
            // The config is rewritten only when the name was listed; Remove drops just its first
            // occurrence.
            if (this.GetComponentFolderFromConfig(ref compFolderList) && compFolderList.Remove(in_strFolderName))
            {
                this.SetComponentFolderToConfig(compFolderList);
            }
            // The folder is deleted even when the config could not be read or did not list the
            // name.
            FunctionProject.DeleteFolder(this.MakeComponentFolderPath(in_strFolderName));
        }

        /// <summary>現在のプロジェクトを閉じ、何も開いていない状態にする
        /// </summary>
        private void ClearProject()
        {
            // プロジェクト操作の直前を通知する（ワークスペースのサーボ一覧を消去）
            m_eventAggregator.GetEvent<PreOpenProjectEvents>().Publish(0u);

            // Every ID returned for uint.MaxValue gets the same event-then-remove order as
            // DeleteServoPack; ConfigInfo.xml is not updated because the whole temp folder is
            // deleted next.
            foreach (uint compID in m_componentService.GetComponentList(uint.MaxValue))
            {
                m_eventAggregator.GetEvent<RemoveComponentEvents>().Publish(compID);
                m_componentService.RemoveComponent(compID);
            }

            FunctionProject.DeleteFolder(m_strTempPath);
            // Releasing after deleting the folder means the file stays locked until the working
            // copy is gone.
            this.ReleaseProjectFileOwnership();
            this.InitializeProjectInfo();
        }

        /// <summary>プロジェクトファイルの排他を取得する
        /// </summary>
        /// <param name="in_strProjectFile">[I-]プロジェクトファイル</param>
        /// <param name="out_errorCode">[O-]取得できない場合のエラーコード</param>
        /// <returns>[O-]排他状態のミューテックス（取得失敗はnull）</returns>
        private Mutex GetProjectFileOwnership(string in_strProjectFile, ref ProjectMgrErrorCode out_errorCode)
        {
            int nResult = 0;
            // The full path is used as the key, so relative and absolute spellings of one file
            // compete for the same lock.
            Mutex mutex = m_exclusiveControlService.GetOwnership(ExclusiveControlType.OpenProjectFile, Path.GetFullPath(in_strProjectFile), ref nResult);
            if (mutex == null)
            {
                // 1：パスが長すぎる、それ以外：他で使用中
                out_errorCode = (nResult == 1) ? ProjectMgrErrorCode.ERR_PROJECT_TOOLONGNAME : ProjectMgrErrorCode.ERR_PROJECT_INUSE;
            }
            return mutex;
        }

        /// <summary>開いているプロジェクトファイルの排他を解除する
        /// </summary>
        private void ReleaseProjectFileOwnership()
        {
            if (m_openedProjectFileMutex != null)
            {
                m_openedProjectFileMutex.ReleaseMutex();
                m_openedProjectFileMutex.Dispose();
                // Cleared so repeated calls, as from ClearProject after a failed open, do nothing.
                m_openedProjectFileMutex = null;
            }
        }

        /// <summary>XMLファイルを読み込む（ファイルなし、読み込み失敗はnull）
        /// </summary>
        private static T ReadXML<T>(string in_strFilePath) where T : class
        {
            if (!File.Exists(in_strFilePath))
            {
                // Returns null instead of throwing so callers treat a missing file like an
                // unreadable one.
                return null;
            }

            try
            {
                using (FileStream stream = new FileStream(in_strFilePath, FileMode.Open, FileAccess.Read))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>XMLファイルへ書き出す
        /// </summary>
        private static bool WriteXML(string in_strFilePath, object in_data)
        {
            try
            {
                // FileMode.Create truncates an existing file; the serializer uses the runtime type
                // of in_data, so ConfigInfoData and ComponentInfoData share this method.
                using (FileStream stream = new FileStream(in_strFilePath, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(in_data.GetType()).Serialize(stream, in_data);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidOperationException)
            {
                return false;
            }
            // true only once serialization has finished and the stream has been closed without one
            // of the caught exceptions.
            return true;
        }
    }
}
