using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

#if NORROBEX
namespace NorroBex.Functions.Jaltavia
#else
namespace SWDBJoin64
#endif
{
    /// <summary>
    /// 対応機種アップデートファイル(.swd)の追加処理
    /// .swd は対応機種DB(.accdb)を格納した zip 形式のファイル。Dat フォルダに展開して確認し、
    /// Add フォルダに移して対応機種一覧に登録する。IdeInfoAdd.mdb には次回起動時に追加される。
    /// </summary>
    public class JaltaviaAddDatabase
    {
        /// <summary>
        /// 共通処理
        /// </summary>
        private Jaltaviacomm comm = new Jaltaviacomm();

        /// <summary>
        /// 展開先フォルダ（YedbDBFilesCopy で設定し、YedbDBAddCopy で使用する）
        /// </summary>
        private string swdFileTmp = "";

        /// <summary>
        /// 対応機種一覧を取得する
        /// </summary>
        public int YedbGetDBFileInfo(List<ItemIncDB> modelList)
        {
            return JaltaviaSupportModelManager.GetSupportModelInfo(modelList);
        }

        /// <summary>
        /// .swd を Dat フォルダに展開し、DBファイル名を確認する
        /// </summary>
        /// <param name="strSWDFile">対応機種アップデートファイル</param>
        /// <param name="strSWDFileTmp">展開先フォルダ（エラー時も削除用に返す）</param>
        /// <returns>0:正常　0以外はエラー</returns>
        public int YedbDBFilesCopy(string strSWDFile, out string strSWDFileTmp)
        {
            strSWDFileTmp = "";
            if (string.IsNullOrEmpty(strSWDFile) || !File.Exists(strSWDFile)
                || !string.Equals(Path.GetExtension(strSWDFile), Jaltaviacomm.SWD_Extension, StringComparison.OrdinalIgnoreCase))
            {
                return Jaltaviacomm.DB_FILESCOPY_ARGUMENT;
            }

            int rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Dat);
            if (rc == 0) rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Add);
            if (rc == 0) rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.ProductDataBase);
            if (rc != 0)
            {
                return rc;
            }

            strSWDFileTmp = comm.strDatFolder + Jaltaviacomm.PATH_DELIMITER + Path.GetFileNameWithoutExtension(strSWDFile);
            swdFileTmp = strSWDFileTmp;
            if (Directory.Exists(strSWDFileTmp))
            {
                try
                {
                    Directory.Delete(strSWDFileTmp, true);
                }
                catch
                {
                    return Jaltaviacomm.DB_FILESCOPY_FOLDERDELETEERR;
                }
            }

            try
            {
                ZipFile.ExtractToDirectory(strSWDFile, strSWDFileTmp);
            }
            catch
            {
                return Jaltaviacomm.DB_FILESCOPY_UNZIPERR;
            }

            string[] dbFiles = Directory.GetFiles(strSWDFileTmp, "*" + Jaltaviacomm.FILE_InsertExtension);
            if (dbFiles.Length == 0)
            {
                return Jaltaviacomm.DB_FILESCOPY_NOACCDBFILE;
            }

            // 登録済みのDBファイル名（製品DBフォルダと Add フォルダ）
            HashSet<string> registered = new HashSet<string>(
                Directory.GetFiles(comm.strProductDatabaseFolder, "*" + Jaltaviacomm.FILE_InsertExtension)
                .Concat(Directory.GetDirectories(comm.strAddFolder).SelectMany(folder => Directory.GetFiles(folder, "*" + Jaltaviacomm.FILE_InsertExtension)))
                .Select(file => Path.GetFileName(file)), StringComparer.OrdinalIgnoreCase);

            Encoding sjisEnc = Encoding.GetEncoding(Jaltaviacomm.USRS_ENCODING);
            foreach (string dbFile in dbFiles)
            {
                string name = Path.GetFileNameWithoutExtension(dbFile);
                string date = name.Split('_').Last();
                string type = "";
                string subType = "";
                long dateValue;

                //マルチバイト文字を含む場合は対象外
                if (sjisEnc.GetByteCount(name) != name.Length)
                {
                    return Jaltaviacomm.DB_FILESCOPY_DBNAMEFULLWIDTH;
                }
                //日付部分が８桁の数字以外の場合は対象外
                if (date.Length != Jaltaviacomm.AccdbDateLength || !long.TryParse(date, out dateValue))
                {
                    return Jaltaviacomm.DB_FILESCOPY_ACCDBDATEERR;
                }
                if (comm.GetDBFileType(name, ref type, ref subType) != 0)
                {
                    return Jaltaviacomm.DB_FILESCOPY_ACCDBTYPEERR;
                }
                if (registered.Contains(Path.GetFileName(dbFile)))
                {
                    return Jaltaviacomm.DB_FILESCOPY_SAMEACCDBERR;
                }
            }

            return rc;
        }

        /// <summary>
        /// 展開したDBファイルのバージョンと日付を確認する
        /// </summary>
        /// <param name="strSWDFileTmp">展開先フォルダ</param>
        /// <param name="Result">確認結果（Jaltaviacomm.swdFileCheck）</param>
        /// <returns>0:正常　0以外はエラー</returns>
        public int YedbDBFilesCheck(string strSWDFileTmp, out short Result)
        {
            Result = (short)Jaltaviacomm.swdFileCheck.FILECHECK_OK;
            if (string.IsNullOrEmpty(strSWDFileTmp) || !Directory.Exists(strSWDFileTmp))
            {
                return Jaltaviacomm.DB_FILESCHECK_NOFOLDER;
            }

            // 同じ機種で同じか新しい日付のものが追加済みの場合は古い
            int ret = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Add);
            if (ret != 0)
            {
                return ret;
            }
            string modelName = "";
            string date = "";
            JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileName(strSWDFileTmp), ref modelName, ref date);
            foreach (string folder in Directory.GetDirectories(comm.strAddFolder))
            {
                string addModelName = "";
                string addDate = "";
                JaltaviaSupportModelManager.GetDBFileNameToModel(Path.GetFileName(folder), ref addModelName, ref addDate);
                if (addModelName == modelName && string.CompareOrdinal(addDate, date) >= 0)
                {
                    Result = (short)Jaltaviacomm.swdFileCheck.FILECHECK_DATEOLD;
                    return ret;
                }
            }

            // 本体DBとバージョン管理テーブルをチェックする
            foreach (string dbFile in Directory.GetFiles(strSWDFileTmp, "*" + Jaltaviacomm.FILE_InsertExtension))
            {
                int rc = comm.LocalCheckVersion(dbFile, ref Result);
                if (rc != 0 || Result != (short)Jaltaviacomm.swdFileCheck.FILECHECK_OK)
                {
                    return rc;
                }
            }

            return ret;
        }

        /// <summary>
        /// 展開先フォルダを削除する
        /// </summary>
        /// <param name="strSWDFileTmp">展開先フォルダ</param>
        /// <returns>0:正常　0以外はエラー</returns>
        public int YedbDBFilesDelete(string strSWDFileTmp)
        {
            if (!string.IsNullOrEmpty(strSWDFileTmp) && Directory.Exists(strSWDFileTmp))
            {
                try
                {
                    Directory.Delete(strSWDFileTmp, true);
                }
                catch
                {
                    return Jaltaviacomm.DB_FILESDELETE_DLTFOLDERERR;
                }
            }
            return Jaltaviacomm.DB_OK;
        }

        /// <summary>
        /// 展開先フォルダを Add フォルダに移し、対応機種一覧に登録する。
        /// IdeInfoAdd.mdb をバックアップしておくと、次回起動時に追加モードで IdeInfoAdd.mdb に追加される。
        /// </summary>
        /// <returns>0:正常　0以外はエラー</returns>
        public int YedbDBAddCopy()
        {
            int rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Add);
            if (rc == 0) rc = comm.GetRegInfo(Jaltaviacomm.InstallFolderType.Database);
            if (rc != 0)
            {
                return rc;
            }

            string addFolder = comm.strAddFolder + Jaltaviacomm.PATH_DELIMITER + Path.GetFileName(swdFileTmp);
            if (Directory.Exists(addFolder))
            {
                try
                {
                    Directory.Delete(addFolder, true);
                }
                catch
                {
                    return Jaltaviacomm.DB_RENAME_DLTFILEERR;
                }
            }
            try
            {
                Directory.Move(swdFileTmp, addFolder);
            }
            catch
            {
                return Jaltaviacomm.DB_RENAME_RENAMEERR;
            }

            string dbAddFile = comm.strDatabaseFolder + Jaltaviacomm.PATH_DELIMITER + Jaltaviacomm.FILE_IDEINFOADD;
            if (File.Exists(dbAddFile))
            {
                try
                {
                    File.Copy(dbAddFile, comm.strDatabaseFolder + Jaltaviacomm.PATH_DELIMITER + Jaltaviacomm.FILE_IDEINFOADDBACKUP, true);
                }
                catch
                {
                    return Jaltaviacomm.DB_NG;
                }
            }

            return JaltaviaSupportModelManager.AddDBFileInfo(Directory.GetFiles(addFolder, "*" + Jaltaviacomm.FILE_InsertExtension).ToList());
        }

        /// <summary>
        /// 対応機種アップデートファイルを確認して追加し、結果をログに書く
        /// </summary>
        /// <param name="swdFiles">対応機種アップデートファイル</param>
        /// <param name="comm">ログを書く共通処理（リソースサービスを持つもの）</param>
        /// <returns>0:正常　確認で追加しなかった場合は最初の確認結果（Jaltaviacomm.swdFileCheck）、エラーは最初のエラー</returns>
        public static int DBFilesAdd(List<string> swdFiles, Jaltaviacomm comm)
        {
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
                if (rc == 0 && type != SupportModelLogType.Success)
                {
                    rc = (err != 0) ? err : result;
                }
                comm.WriteSupportModelLog(type, Path.GetFileName(swdFile), 0, 0);
            }
            comm.WriteSupportModelLog(SupportModelLogType.End, "", success, swdFiles.Count - success);
            return rc;
        }
    }
}
