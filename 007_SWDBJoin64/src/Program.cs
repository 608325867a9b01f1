using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SWDBJoin64.Interfaces;
using SWDBJoin64.Service;

namespace SWDBJoin64
{
    /// <summary>
    /// SWDBJoin64 の起動処理
    /// 引数:
    ///   OutputDBFileInfo            対応機種一覧を ModelList.xml に出力する
    ///   AddDBFileInfo [DBファイル...] 対応機種DBを対応機種一覧に登録する
    ///   DBFilesAdd [.swdファイル...]  対応機種アップデートファイルを確認して Add フォルダに追加する
    ///   DBFilesInit [プロセスID]      IdeInfoAdd.mdb を作成・追加する
    /// 終了コードは各処理の戻り値（0:正常）。
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            switch (args.Length > 0 ? args[0] : "")
            {
                case "OutputDBFileInfo":
                    return JaltaviaSupportModelManager.MakeModelList();
                case "AddDBFileInfo":
                    return JaltaviaSupportModelManager.AddDBFileInfo(args.Skip(1).ToList());
                case "DBFilesAdd":
                    return DBFilesAdd(args.Skip(1).ToList());
                case "DBFilesInit":
                    return DBFilesInit(args.Length > 1 ? args[1] : "");
                default:
                    return Jaltaviacomm.DB_NG;
            }
        }

        /// <summary>
        /// 対応機種アップデートファイルを確認して追加し、結果をログに書く
        /// </summary>
        private static int DBFilesAdd(List<string> swdFiles)
        {
            Jaltaviacomm comm = new Jaltaviacomm();
            int rc = 0;
            int success = 0;
            comm.WriteSupportModelLog(SupportModelLogType.FileCheckStart, "", 0, 0);
            foreach (string swdFile in swdFiles)
            {
                JaltaviaAddDatabase dbAdd = new JaltaviaAddDatabase();
                string swdFileTmp;
                short result = (short)Jaltaviacomm.swdFileCheck.FILECHECK_OK;
                int err = dbAdd.YedbDBFilesCopy(swdFile, out swdFileTmp);
                if (err == 0)
                {
                    err = dbAdd.YedbDBFilesCheck(swdFileTmp, out result);
                }
                if (err == 0 && result == (short)Jaltaviacomm.swdFileCheck.FILECHECK_OK)
                {
                    err = dbAdd.YedbDBAddCopy();
                }
                if (err != 0 || result != (short)Jaltaviacomm.swdFileCheck.FILECHECK_OK)
                {
                    dbAdd.YedbDBFilesDelete(swdFileTmp);
                }

                SupportModelLogType type = SupportModelLogType.Success;
                if (err != 0)
                {
                    type = SupportModelLogType.DatabaseFileError;
                    rc = (rc != 0) ? rc : err;
                }
                else if (result == (short)Jaltaviacomm.swdFileCheck.FILECHECK_SYSTEMOLD)
                {
                    type = SupportModelLogType.SigmaWinVersionError;
                }
                else if (result == (short)Jaltaviacomm.swdFileCheck.FILECHECK_DBOLD)
                {
                    type = SupportModelLogType.DatabaseVersionError;
                }
                else if (result == (short)Jaltaviacomm.swdFileCheck.FILECHECK_DATEOLD)
                {
                    type = SupportModelLogType.DatabaseOldError;
                }
                else
                {
                    success++;
                }
                comm.WriteSupportModelLog(type, Path.GetFileName(swdFile), 0, 0);
            }
            comm.WriteSupportModelLog(SupportModelLogType.End, "", success, swdFiles.Count - success);
            return rc;
        }

        /// <summary>
        /// IdeInfoAdd.mdb が無ければ作り直し、バックアップがあれば登録済みファイルを追加する
        /// </summary>
        private static int DBFilesInit(string processId)
        {
            IResourceService resourceService = new ResourceService();
            JaltaviaIdeInfoAddCreate create = new JaltaviaIdeInfoAddCreate(resourceService, new ProgressWindowService(resourceService));
            short exist = 0;
            int rc = create.SolvelorDBAddCheck(ref exist);
            if (rc != 0 || (exist != 0 && !create.IsSolvelorDBAddBackupFile()))
            {
                return rc;
            }

            if (exist == 0)
            {
                rc = create.SolvelorDBTmpRemove(processId);
                if (rc != 0)
                {
                    return rc;
                }
                rc = create.SolvelorDBAddEmpCopy();
                if (rc == 0)
                {
                    rc = create.SolvelorDBAddDataInsert(false);
                }
            }
            else
            {
                create.SolvelorDBTmpRemove(processId);
                rc = create.SolvelorDBAddDataInsert(true);
            }
            int bkrc = create.SolvelorDBAddBkRemove();
            return rc != 0 ? rc : bkrc;
        }
    }
}
