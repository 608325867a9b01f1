/*
 * Command-line entry for the 64-bit helper. The first argument picks one of four jobs, the
 * remaining arguments go to that job, and the job's integer result becomes the process exit code.
 * The host runs this executable with "DBFilesInit" plus its own process ID, or with "DBFilesAdd"
 * plus quoted .swd paths, and reads the exit code back.
 */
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
            // With no arguments, the empty string falls to the default branch, so a missing or
            // unknown command returns Jaltaviacomm.DB_NG.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "OutputDBFileInfo":
                    return JaltaviaSupportModelManager.MakeModelList();
                case "AddDBFileInfo":
                    return JaltaviaSupportModelManager.AddDBFileInfo(args.Skip(1).ToList());
                case "DBFilesAdd":
                    return JaltaviaAddDatabase.DBFilesAdd(args.Skip(1).ToList(), new Jaltaviacomm());
                case "DBFilesInit":
                    return DBFilesInit(args.Length > 1 ? args[1] : "");
                default:
                    return Jaltaviacomm.DB_NG;
            }
        }

        /// <summary>
        /// IdeInfoAdd.mdb が無ければ作り直し、バックアップがあれば登録済みファイルを追加する
        /// </summary>
        private static int DBFilesInit(string processId)
        {
            IResourceService resourceService = new ResourceService();
            JaltaviaIdeInfoAddCreate create = new JaltaviaIdeInfoAddCreate(resourceService, new ProgressWindowService(resourceService));
            short exist = 0;
            // SolvelorDBAddCheck fills exist. A nonzero exist with no backup file means there is
            // nothing to do, so the method returns rc, which is zero at that point.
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
                // The removal result is not checked on this path, so the insert runs either way.
                // The insert gets true here and false after a fresh empty copy.
                create.SolvelorDBTmpRemove(processId);
                rc = create.SolvelorDBAddDataInsert(true);
            }
            // Backup removal runs after both branches, even when the copy or insert failed, but
            // not after an early return. An earlier error wins: rc 0 with bkrc 3 returns 3, and rc
            // 5 with bkrc 3 returns 5.
            int bkrc = create.SolvelorDBAddBkRemove();
            return rc != 0 ? rc : bkrc;
        }
    }
}
