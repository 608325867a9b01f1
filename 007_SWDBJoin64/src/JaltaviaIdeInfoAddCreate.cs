using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
#if NORROBEX
using NorroBex.Infrastructure.Interfaces;
#else
using SWDBJoin64.Interfaces;
#endif

#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    /// <summary>
    /// 装置作成一覧情報追加DB作成クラス
    /// </summary>
    public class JaltaviaIdeInfoAddCreate
    {
        #region メンバ変数

        /// <summary>
        /// 進捗サービス
        /// </summary>
        IProgressWindowService progressWindowService;
        /// <summary>
        /// リソースサービス
        /// </summary>
        IResourceService resourceService;

        #endregion

        #region プロパティ

        /// <summary>
        /// 装置作成一覧情報追加ステータス
        /// </summary>
        public uint IdeInfoAdd_Status = 0;
        /// <summary>
        /// 共通処理
        /// </summary>
        private Jaltaviacomm comm = new Jaltaviacomm();
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resourceService">リソースサービス</param>
        /// <param name="progressWindowService">進捗サービス</param>
        public JaltaviaIdeInfoAddCreate(IResourceService resourceService, IProgressWindowService progressWindowService)
        {
            this.progressWindowService = progressWindowService;
            this.resourceService = resourceService;
        }

        /// <summary>
        /// SolvelorDBAddCheck
        /// DBファイル存在チェック
        /// 
        /// </summary>
        /// <param name="ExistFlag">DBファイル存在フラグ</param>
        /// <returns>
        /// 0:Sucsess
        /// else:Fail
        /// </returns>
        public int SolvelorDBAddCheck(ref short ExistFlag)
        {
            // Bit 8 records a folder lookup failure, bit 1 mirrors whether IdeInfoAdd.mdb exists.
            // The existence check still runs when rc is nonzero, and that rc is what gets
            // returned.
            ExistFlag = 0;
            int rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                IdeInfoAdd_Status |= 8u;
            }

            if (File.Exists(comm.strDatabaseFolder + @"\" + "IdeInfoAdd.mdb"))
            {
                ExistFlag = 1;
                IdeInfoAdd_Status |= 1u;
            }
            else
            {
                ExistFlag = 0;
                IdeInfoAdd_Status &= ~1u;
            }

            return rc;
        }

        /// <summary>
        /// SolvelorDBTmpRemove
        /// 一時ファイル削除処理
        /// 
        /// </summary>
        /// <param name="strProcessID">プロセスID</param>
        /// <returns>
        /// 0:Sucsess
        /// else:Fail
        /// </returns>
        public int SolvelorDBTmpRemove(string strProcessID)
        {
            int rc = 0;
            string tempFile = "";

            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBTmpRemove", "Delete(NG):TmpIdeInfo.mdb");
                return rc;
            }

            //一時ファイルのパス作成
            tempFile = comm.strDatabaseFolder + @"\" + string.Format("TempIdeInfo_{0}.mdb",strProcessID);
            if (File.Exists(tempFile))
            {
                try
                {
                    File.Delete(tempFile);
                    comm.LogWrite("SolvelorDBTmpRemove", "Delete(OK):TmpIdeInfo.mdb");
                }
                catch
                {
                    rc = (int)(Jaltaviacomm.DB_MSG_ID.INIT_CANTDELETE_TMPDB);
                    SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                    comm.LogWrite("SolvelorDBTmpRemove", "Delete(NG):TmpIdeInfo.mdb");
                }
            }

            return rc;
        }

        /// <summary>
        /// SolvelorDBAddEmpCopy
        /// 空DBコピー処理
        /// 
        /// </summary>
        /// <returns>
        /// 0:Sucsess
        /// else:Fail
        /// </returns>
        public int SolvelorDBAddEmpCopy()
        {
            int rc = 0;
            string strDstFileName = "";
            string strSrcFileName = "";

            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddEmpCopy", "Copy(NG):IdeInfoAdd_Empty.mdb --> IdeInfoAdd.mdb");
                return rc;
            }

            //コピー先
            strDstFileName = comm.strDatabaseFolder + @"\" + "IdeInfoAdd.mdb";
            //コピー元
            strSrcFileName = comm.strDatabaseFolder + @"\" + "IdeInfoAdd_Empty.mdb";

            // An existing IdeInfoAdd.mdb is never overwritten. It is reported as CANNOTADDERR with
            // the AddExist and AddErr bits set.
            if(File.Exists(strDstFileName) == true)
            {
                rc = (int)(Jaltaviacomm.DB_MSG_ID.CANNOTADDERR);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.set);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddErr, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddEmpCopy", "Copy(NG):IdeInfoAdd_Empty.mdb --> IdeInfoAdd.mdb");
                return rc;
            }

            if(File.Exists(strSrcFileName) != true)
            {
                rc = (int)(Jaltaviacomm.DB_MSG_ID.NOTEXIST_EMPTYDB);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddEmpCopy", "Copy(NG):IdeInfoAdd_Empty.mdb --> IdeInfoAdd.mdb");
                return rc;
            }

            try
            {
                //空DB作成
                File.Copy(strSrcFileName, strDstFileName);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.set);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddErr, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddEmpCopy", "Copy(OK):IdeInfoAdd_Empty.mdb --> IdeInfoAdd.mdb");
            }
            catch
            {
                rc = (int)(Jaltaviacomm.DB_MSG_ID.CANTCOPY_EMPTYDB);
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddEmpCopy", "Copy(NG):IdeInfoAdd_Empty.mdb --> IdeInfoAdd.mdb");
            }
         
            return rc;
        }

        /// <summary>
        /// SolvelorDBAddDataInsert
        /// DBデータ追加＆圧縮処理
        /// 
        /// </summary>
        /// <param name="isAdd">追加装置作成一覧DBの場合はTRUE</param>
        /// <returns>
        /// 0:Sucsess
        /// else:Fail
        /// </returns>
        public int SolvelorDBAddDataInsert(bool isAdd)
        {
            int rc = 0;
            ArrayList insdbfilelist = new ArrayList();
            string[] folderlist;
            string[] folderprodlist;

            // Both of these early exits happen before LoadAddRegistFileList, so they have no
            // registration list to clear.
            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Add);
            if(rc != 0)
            {
                if (LocalFileDelete() == 0)
                {
                    SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.clear);
                }
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddDataInsert", "Data Insert(NG)");
                return rc;
            }

            //製品の一覧DBファイル格納フォルダを取得
            ArrayList updlstdbfilelist = new ArrayList();
            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.ProductDataBase);
            if (rc != 0)
            {
                if (LocalFileDelete() == 0)
                {
                    SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.clear);
                }
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddDataInsert", "Data Insert NG");
                return rc;
            }

            // 対象ファイルの読み取り専用属性解除
            {
                string[] deldirs = Directory.GetFiles(comm.strDatabaseFolder);
                if (deldirs != null)
                {
                    foreach (string deldir in deldirs)
                    {
                        DeleteReadOnlyAttribute(deldir);
                    }
                }
                deldirs = Directory.GetFiles(comm.strDatFolder);
                if (deldirs != null)
                {
                    foreach (string deldir in deldirs)
                    {
                        DeleteReadOnlyAttribute(deldir);
                    }
                }

                deldirs = Directory.GetFiles(comm.strProductDatabaseFolder);
                if (deldirs != null)
                {
                    foreach (string deldir in deldirs)
                    {
                        DeleteReadOnlyAttribute(deldir);
                    }
                }

                deldirs = Directory.GetFiles(comm.strAddFolder);
                if (deldirs != null)
                {
                    foreach (string deldir in deldirs)
                    {
                        DeleteReadOnlyAttribute(deldir);
                    }
                }

                folderlist = Directory.GetDirectories(comm.strAddFolder);
                if(folderlist.Count() > 0)
                {
                    foreach (string folder in folderlist)
                    {
                        deldirs = Directory.GetFiles(folder);
                        if (deldirs != null)
                        {
                            foreach (string deldir in deldirs)
                            {
                                DeleteReadOnlyAttribute(deldir);
                            }
                        }
                    }
                }
            }
            // Product-folder .accdb files are candidates only in overwrite mode. In add mode, only
            // the registered add-folder files below are used.
            if (isAdd == false)
            {
                //上書き用の一覧作成

                //本体側DB
                foreach (string file in Directory.GetFiles(comm.strProductDatabaseFolder))
                {
                    if (Path.GetExtension(file) == ".accdb")
                    {
                        updlstdbfilelist.Add(file);
                    }
                }
            }
            // Must run before IsAddFile below. Every exit after this point calls
            // ClearAddRegistFile.
            JaltaviaSupportModelManager.LoadAddRegistFileList(true);

            folderprodlist = Directory.GetDirectories(comm.strAddFolder);
            if (folderprodlist.Count() > 0)
            {
                //過去登録一覧DB（ＤＣ）
                foreach (string folder in folderprodlist)
                {
                    foreach (string file in Directory.GetFiles(folder))
                    {
                        if (Path.GetExtension(file) == ".accdb")
                        {
                            if (JaltaviaSupportModelManager.IsAddFile(file) == true)
                            {
                                updlstdbfilelist.Add(file);
                            }
                        }
                    }
                }
            }

            ArrayList oldpath = new ArrayList();
            rc = LocalGetAddDataInsertFileList(
                comm.strProductDatabaseFolder,updlstdbfilelist,  ref insdbfilelist, ref oldpath);
            if (rc != 0)
            {
                if (LocalFileDelete() == 0)
                {
                    SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.clear);
                }
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                JaltaviaSupportModelManager.ClearAddRegistFile();
                return rc;
            }

            // An empty insert list is an error only in overwrite mode. In add mode, an empty list
            // still goes on to the write and compaction.
            if((isAdd == false) & (insdbfilelist.Count <= 0))
            {
                rc = (int)Jaltaviacomm.DB_MSG_ID.NOTADDFILE;
                // AddExist is cleared only when IdeInfoAdd.mdb was actually deleted, so the flag
                // keeps tracking the file. The same pattern is used at each failure exit.
                if (LocalFileDelete() == 0)
                {
                    SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.clear);
                }
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                JaltaviaSupportModelManager.ClearAddRegistFile();
                return rc;
            }

            //進捗画面(プログレス)表示
            string strDescription = resourceService.GetResourceString(
                "SWDBJoin64.Properties.Resources", 
                "CreatingIdeInfoAdd");
            progressWindowService.CreateProgressWindow(ProgressType.PROGBAR_ONLY, strDescription, false, true, false);
            //進捗最大件数
            progressWindowService.SetParamMaxCount(insdbfilelist.Count);
            //進捗状況表示
            progressWindowService.ShowProgressWindow();

            JaltaviaInsert cJaltaviaInsert = new JaltaviaInsert(resourceService,progressWindowService,isAdd);
            string errpath = "";
            //追加装置作成一覧DB書き込み
            rc = cJaltaviaInsert.LocalCreateIdeInfoAdd(
                ref insdbfilelist, ref errpath);
            // Compaction runs only in add mode and only after a successful write.
            if(rc == 0 && isAdd == true)
            {
                //ＤＢ圧縮
                rc = cJaltaviaInsert.YeDBFileCompactDB(this);
            }
            //進捗状況クローズ
            progressWindowService.CloseProgressWindow(1);
            if (rc != 0)
            {
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddDataInsert", "Data Insert(NG):<" + Path.GetFileName(errpath) + ">");
                if (LocalFileDelete() == 0)
                {
                    SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.clear);
                }

                //出来上がったフォルダであればフォルダを削除する
                if(errpath != "" && Path.GetDirectoryName(errpath) != comm.strProductDatabaseFolder)
                {
                    try
                    {
                        Directory.Delete(Path.GetDirectoryName(errpath), true);
                    }
                    catch
                    {
                        rc = (int)(Jaltaviacomm.DB_MSG_ID.CANTCOPY_DESTDIR);
                    }
                }
            }
            else
            {
                //コピー済みロールバック用フォルダを削除
                foreach (string item in oldpath)
                {
                    //ロールバック用フォルダを削除
                    try
                    {
                        Directory.Delete(item, true);
                    }
                    catch
                    {
                        rc = (int)(Jaltaviacomm.DB_MSG_ID.CANTCOPY_DESTDIR);
                    }
                }

                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddErr, Jaltaviacomm.DoStatus.clear);
                comm.LogWrite("SolvelorDBAddDataInsert", "Data Insert(OK)");
            }

            JaltaviaSupportModelManager.ClearAddRegistFile();
            return rc;
        }

        /// <summary>
        /// IsSolvelorDBAddBackupFile
        /// バックアップファイル存在チェック
        /// 
        /// </summary>
        /// <returns>
        /// True：装置作成一覧情報追加ＤＢがバックアップしている
        /// False：装置作成一覧情報追加ＤＢがバックアップしていない
        /// </returns>
        public bool IsSolvelorDBAddBackupFile()
        {
            int rc = 0;

            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("isSolvelorDBAddBackupFile", 
                    string.Format("GetRegInfo Error={0}", rc));
                return false;
            }

            //バックアップファイル
            string dbBackupFile = comm.strDatabaseFolder + @"\" + "IdeInfoAdd_backup.mdb";

            if (System.IO.File.Exists(dbBackupFile))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SolvelorDBAddBkRemove
        /// バックアップファイル復元＆削除処理
        /// 
        /// </summary>
        /// <returns>
        /// 0:Sucsess
        /// else:Fail
        /// </returns>
        public int SolvelorDBAddBkRemove()
        {
            int rc = 0;
            string bkupFile = "";
            string dbAddFile = "";

            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                comm.LogWrite("SolvelorDBAddBkRemove", "Rename(NG):IdeInfoAdd_backup.mdb --> IdeInfoAdd.mdb");
                return rc;
            }

            //バックアップファイル
            bkupFile = comm.strDatabaseFolder + @"\" + "IdeInfoAdd_backup.mdb";
            //装置作成一覧情報追加ＤＢ
            dbAddFile = comm.strDatabaseFolder + @"\" + "IdeInfoAdd.mdb";

            // The backup is restored only when the main DB is missing. If the main DB exists, the
            // backup is simply discarded.
            if (System.IO.File.Exists(bkupFile))
            {
                if(System.IO.File.Exists(dbAddFile) != true)
                {
                    try
                    {
                        //装置作成一覧情報追加ＤＢを作成する
                        File.Move(bkupFile, dbAddFile);
                        SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddExist, Jaltaviacomm.DoStatus.set);
                        SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddErr, Jaltaviacomm.DoStatus.clear);
                        SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_AddBK, Jaltaviacomm.DoStatus.set);
                        comm.LogWrite("SolvelorDBAddBkRemove", "Rename(OK):IdeInfoAdd_backup.mdb --> IdeInfoAdd.mdb");
                    }
                    catch
                    {
                        rc = (int)(Jaltaviacomm.DB_MSG_ID.CANTREMOVE_BACKUPFILE01);
                        SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                        comm.LogWrite("SolvelorDBAddBkRemove", "Rename(NG):IdeInfoAdd_backup.mdb --> IdeInfoAdd.mdb");
                    }
                }
                else
                {
                    //バックアップファイル削除（メインＤＢが存在する場合）
                    try
                    {
                        File.Delete(bkupFile);
                        comm.LogWrite("SolvelorDBAddBkRemove", "Delete(OK):IdeInfoAdd_backup.mdb");
                    }
                    catch
                    {
                        rc = (int)(Jaltaviacomm.DB_MSG_ID.CANTREMOVE_BACKUPFILE02);
                        SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus.DBFilesInit_Err, Jaltaviacomm.DoStatus.set);
                        comm.LogWrite("SolvelorDBAddBkRemove", "Delete(NG):IdeInfoAdd_backup.mdb");
                    }
                }
            }

            return rc;
        }

        /// <summary>
        /// 本体側情報保持DBファイル削除
        /// </summary>
        /// <returns>
        /// 0:Sucsess
        /// else:Fail
        /// </returns>
        private int LocalFileDelete()
        {
            int rc = 0;
            string strDBSetFile;

            rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                return rc;
            }

            //本体側情報保持DBファイルのパス作成
            strDBSetFile = comm.strDatabaseFolder + @"\" + "IdeInfoAdd.mdb";
            if (File.Exists(strDBSetFile))
            {
                try
                {
                    File.Delete(strDBSetFile);
                }
                catch
                {
                    rc = (int)(Jaltaviacomm.DB_MSG_ID.INIT_CANTDELETE_BASEDB);
                }
            }
            return rc;
        }

        /// <summary>
        ///  SetReIdeInfoAddStatus
        ///  装置作成一覧情報追加ステータスセットメソッド
        /// </summary>
        /// <param name="Status">設定値</param>
        /// <param name="type">設定／解除</param>
        private void SetReIdeInfoAddStatus(Jaltaviacomm.IdeInfoAddStatus Status ,Jaltaviacomm.DoStatus type)
        {

            // Only the given bits change; all other status bits are kept.
            switch (type)
            {
                case Jaltaviacomm.DoStatus.set:
                    IdeInfoAdd_Status |= (uint)Status;
                    break;

                case Jaltaviacomm.DoStatus.clear:
                    IdeInfoAdd_Status &= ~ (uint)Status;
                    break;
            }
        }

        /// <summary>
        /// 各フォルダ内ファイル情報取得
        /// </summary>
        /// <param name="propath">製品の一覧DBファイル格納フォルダ</param>
        /// <param name="filelist">ファイル一覧</param>
        /// <param name="fileinfolist">ファイル情報一覧</param>
        /// <param name="fldlist">フォルダ名一覧</param>
        /// <returns>0:正常　0以外はエラー</returns>
        private int GetFileInfoList(string propath,ArrayList filelist, 
            ref List<FileSplitInfo> fileinfolist, ref List<string> fldlist)
        {
            int rc = 0;
            List<FileSplitInfo> filelst = new List<FileSplitInfo>();
            List<FileSplitInfo> exptfile = new List<FileSplitInfo>();

            fileinfolist = new List<FileSplitInfo>();
            FileSplitInfo fileinfo = new FileSplitInfo();
            fldlist = new List<string>();

            ArrayList exptfldlst = new ArrayList();

            // Only files whose version check succeeds and reports 1 are used.
            short filever = 1;  //ACCDEフォーマットバージョン
            string foldername = "";

            List<string> exptmodel = new List<string>();
            //ファイル情報取得
            foreach (string file in filelist)
            {
                //ファイル情報分割
                rc = GetFileNameInfo(file, ref fileinfo);
                if (rc != 0)
                {
                    return rc;
                }
                foldername = Path.GetDirectoryName(file);
                // A file that fails the version check excludes differently by location. In the
                // product folder, every file of that model type there is dropped. In an add
                // folder, the whole folder is dropped.
                if (comm.LocalCheckVersion(file, ref filever) != 0 || filever != 1)
                {
                    //本体側DBの場合
                    if (foldername == propath)
                    {
                        //型式名が未登録の場合
                        if (exptmodel.Contains(fileinfo.modeltype) == false)
                        {
                            //除外リストに追加
                            exptmodel.Add(fileinfo.modeltype);
                        }
                    }
                    else
                    {
                        //除外フォルダ未登録の場合
                        if (exptfldlst.Contains(foldername) == false)
                        {
                            //除外リストに追加
                            exptfldlst.Add(foldername);
                        }
                    }
                    continue;
                }

                // FileSplitInfo is a struct, so Add stores a copy and reusing fileinfo is
                // harmless.
                filelst.Add(fileinfo);
                //フォルダリストに未登録の場合
                if (fldlist.Contains(foldername) == false)
                {
                    //フォルダリストに追加
                    fldlist.Add(foldername);
                }

            }

            //更新対象外ファイル一覧作成
            exptfile =  filelst.FindAll(file => (exptmodel.Contains(file.modeltype)==true) && (file.foldername == propath));

            //更新対象ファイル一覧作成
            fileinfolist =  filelst.FindAll(file => exptfldlst.Contains(file.foldername)==false);
            fileinfolist = fileinfolist.FindAll(file => exptfile.Contains(file) == false);

            //更新対象フォルダ一覧
            fldlist = fldlist.FindAll(fld => exptfldlst.Contains(fld) == false);
            // If no product-folder file survives, the product folder is also dropped from the
            // folder list. The match is done by substring through string.Contains.
            if (fileinfolist.FindAll(file => propath.Contains(file.foldername)).Count() == 0)
            {
                fldlist = fldlist.FindAll(fld => propath.Contains(fld) == false) ;
            }

            return rc;
        }

        /// <summary>
        /// 装置作成一覧情報追加DB一時作成DBにデータを追加する
        /// </summary>
        /// <param name="propath">製品の一覧DBファイル格納フォルダ</param>
        /// <param name="filelist">ファイル一覧</param>
        /// <param name="addfilelist">追加ファイル一覧</param>
        /// <param name="oldFullPathList">Oldフォルダパス一覧</param>
        /// <returns>0:正常　0以外はエラー</returns>
        private int LocalGetAddDataInsertFileList(
                    string propath,ArrayList filelist, ref ArrayList addfilelist ,ref ArrayList oldFullPathList)
        {
            int rc = 0;

            List<FileSplitInfo> fileinfolist = new List<FileSplitInfo>();
            List<string> fldlist = new List<string>();
            List<string> addlist = new List<string>();

            List<FileSplitInfo> del = new List<FileSplitInfo>();
            List<FileSplitInfo> subti = new List<FileSplitInfo>();

            ArrayList cntcheck = new ArrayList();

            rc = GetFileInfoList(propath, filelist, ref fileinfolist, ref fldlist);
            if (rc != 0)
            {
                return (rc);
            }

            // An add folder is taken whole or not at all. If any of its files has a strictly newer
            // file with the same exceptdate key in another folder, the folder goes to
            // oldFullPathList, which the caller deletes after a successful write. Otherwise all
            // its files are added.
            bool isErrExceptDate = true;
            foreach (string fld in fldlist)
            {                
                //上書きパターン１：本体側DBを更新する場合
                if (fld == propath)
                {
                    continue;
                }

                del = fileinfolist.FindAll(file => file.foldername == fld);
                foreach (FileSplitInfo file in del)
                {
                    foreach (FileSplitInfo cmpfile in fileinfolist)
                    {
                        //フォルダ名が一緒ではない、かつ型式名が一緒、かつ古い場合
                        if ((file.foldername != cmpfile.foldername) && (file.exceptdate == cmpfile.exceptdate) && (file.date < cmpfile.date))
                        {
                            isErrExceptDate = false;
                            break;
                        }
                    }
                    if (isErrExceptDate == false)
                    {
                        break;
                    }
                }
                if (isErrExceptDate)
                {
                    addlist.Add(fld);
                }
                else
                {
                    // Reset for the next folder. The flag is only ever cleared inside the loop.
                    isErrExceptDate = true;
                    oldFullPathList.Add(fld);
                }
            }
            del.Clear();

            //本体側DBの最新ファイル一覧作成
            del = fileinfolist.FindAll(file => file.foldername == propath);
            foreach (FileSplitInfo info in del)
            {
                if (IsNewACCDB(del, info))
                {
                    subti.Add(info);
                }
            }
            del.Clear();

            //他フォルダに同日付以降のファイルがある型式を除外
            foreach (FileSplitInfo info in subti)
            {
                if (cntcheck.Contains(info.modeltype) == false)
                {
                    foreach (FileSplitInfo cmpfile in fileinfolist)
                    {
                        if ((info.foldername != cmpfile.foldername) && (info.exceptdate == cmpfile.exceptdate) && (info.date <= cmpfile.date))
                        {
                            cntcheck.Add(info.modeltype);
                            break;
                        }
                    }
                }
            }
            foreach (FileSplitInfo info in subti)
            {
                if (cntcheck.Contains(info.modeltype) == false)
                {
                    addfilelist.Add(info.fullpath);
                }
            }

            //更新対象フォルダ内のファイルＯＫ
            del = fileinfolist.FindAll(file => addlist.Contains(file.foldername));
            foreach (FileSplitInfo info in del)
            {
                addfilelist.Add(info.fullpath);
            }
            del.Clear();

            return rc;
        }

        /// <summary>
        /// ファイル名分割情報
        /// </summary>
        private struct FileSplitInfo
        {
            /// <summary>
            /// フォルダ名
            /// </summary>
            public string foldername;
            /// <summary>
            /// ファイルタイプ
            /// </summary>
            public string filetype;
            /// <summary>
            /// ファイルサブタイプ
            /// </summary>
            public string filesubtype;
            /// <summary>
            /// 型式名
            /// </summary>
            public string modeltype;
            /// <summary>
            /// 日付
            /// </summary>
            public long date;
            /// <summary>
            /// 型式名＋ファイル形式
            /// </summary>
            public string  exceptdate;
            /// <summary>
            /// パス＋ファイル名
            /// </summary>
            public string fullpath;
        }

        /// <summary>
        /// ファイル名情報分割
        /// </summary>
        /// <param name="filename">フォルダパス＋ファイル名</param>
        /// <param name="info">FileSplitInfo</param>
        /// <returns>0:正常　0以外はエラー</returns>
        private int GetFileNameInfo(string filename, ref FileSplitInfo info)
        {
            int rc = 0;

            //マルチバイト判定用
            Encoding sjisEnc = Encoding.GetEncoding("Shift_JIS");

            //ファイル名
            string filenameonly = Path.GetFileNameWithoutExtension(filename);

            int tmpmodeltype;
            
            int startfileindex = 0;

            Jaltaviacomm commm = new Jaltaviacomm();
            
            // Names are underscore-separated, and the last segment must be an 8-digit date.
            // Example: "M_ABC_20200101" gives date 20200101. Dates are compared as plain numbers.
            string[] filenamelist = filenameonly.Split('_');

            info.foldername = Path.GetDirectoryName(filename);
            info.filetype = "";
            info.filesubtype = "";
            info.modeltype = "";
            info.date = 0;
            info.exceptdate = "";
            info.fullpath = filename;

            int filelent = sjisEnc.GetByteCount(filenameonly);
            //マルチバイト文字を含む場合は対象外
            if (filenameonly.Length != filelent)
            {
                return (int)(Jaltaviacomm.DB_MSG_ID.NOTADDFILE2);
            }

            //日付部分が８桁以外の場合は対象外
            if (((filenamelist[filenamelist.Count()-1])).Length != 8)
            {
                rc = (int)Jaltaviacomm.DB_MSG_ID.NOTADDFILE_DATE;
                return (rc);
            }

            if (!long.TryParse(((filenamelist[filenamelist.Count() - 1])), out info.date))
            {
                rc = (int)Jaltaviacomm.DB_MSG_ID.NOTADDFILE_DATE;
                return (rc);
            }

            //ファイルタイプ、ファイルサブタイプ、ファイル種別取得
            rc = commm.GetDBFileType(filenameonly, ref info.filetype,  ref info.filesubtype);

            if (rc != 0)
            {
                return (rc);
            }

            // startfileindex is the minimum segment count required for each file type.
            if ("Cmn" == info.filetype)
            {
                startfileindex = 2;
            }
            else if (("M" == info.filetype) ||("Y" == info.filetype) ||
                 ("O" == info.filetype) || ("OY" == info.filetype))
            {
                startfileindex = 3;
            }
            else if ("L" == info.filetype)
            {
                startfileindex = 4;
                if (("M" == info.filesubtype) || ("Y" == info.filesubtype) ||
                     ("O" == info.filesubtype) || ("OY" == info.filesubtype))
                {
                    startfileindex = 5;
                }
            }

            if (filenamelist.Count() < startfileindex)
            {
                rc = (int)Jaltaviacomm.DB_MSG_ID.NOTADDFILE_FORMAT;
                return (rc);
            }

            // For L files, the model type skips the first two segments and their underscores.
            // Example: "L_M_ABC" gives 1+1+2=4, so the model type is "ABC".
            tmpmodeltype = filenamelist[0].ToString().Length + filenamelist[1].ToString().Length + 2;

            // Drops "_" plus the 8-digit date (9 characters). Example: "M_ABC_20200101" gives
            // "M_ABC". This string is the key used to compare versions across folders.
            info.exceptdate = filenameonly.Substring(0, filenameonly.Length - 9);

            if (info.filetype == "L")
            {
                info.modeltype = info.exceptdate.Substring(tmpmodeltype, info.exceptdate.Length - tmpmodeltype);
            }
            else
            {
                info.modeltype = info.exceptdate;
            }
            return (rc);
        }

        /// <summary>
        /// True when no file with the same exceptdate key has a strictly later date, so files tied
        /// on the latest date all return true.
        /// </summary>
        private bool IsNewACCDB(List<FileSplitInfo>filelist ,FileSplitInfo file)
        {
            bool istrue = true;
            foreach (FileSplitInfo cmpfile in filelist)
            {
                if(cmpfile.exceptdate == file.exceptdate)
                {
                    if(cmpfile.date > file.date)
                    {
                        return false;
                    }
                }
            }
            return istrue;
        }

        /// <summary>
        /// 読み取り専用属性解除
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        private void DeleteReadOnlyAttribute(string fileName)
        {
            //ファイルの属性の取得
            FileAttributes attributes = File.GetAttributes(fileName);
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                //読み取り属性をなくして保存
                attributes &= ~FileAttributes.ReadOnly;
                File.SetAttributes(fileName, attributes);
            }
        }
        #endregion
    }
}
