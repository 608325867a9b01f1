/*
 * Two database-file workflows are wrapped in an error-code style API: each public operation
 * returns 1 on success or 0 on failure, and stores the failing integer code in a static field that
 * YeGetLastError reads back. YeDBFilesInit runs a JaltaviaIdeInfoAddCreate helper through a check,
 * temp-removal, copy, insert and backup-removal sequence. YeDBFilesAdd runs a JaltaviaAddDatabase
 * helper through copy, check, and then either commit or cleanup. Because the error field is
 * static, every instance shares the same last error.
 */
using System.Diagnostics;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Functions.Yesigma
{
	public class Jaltavia
	{
		private Jaltaviacomm comm = new Jaltaviacomm();
        public const uint YESIGMANET_TRUE = 1;
        public const uint YESIGMANET_FALSE = 0;
        /// <summary>
        /// Written only on failure and never cleared, so after a later successful call it still
        /// holds the earlier code.
        /// </summary>
        private static uint m_error_code;
        public uint DBFilesInit_AddExist = 1;
        public uint DBFilesInit_AddErr = 2;
        public uint DBFilesInit_AddBK = 4;
		/// <summary>
		/// Always returns 0; the stored code comes back through the ref parameter.
		/// </summary>
		public uint YeGetLastError(ref uint error)
		{
			error = m_error_code;
			return 0;
		}
		public void YeStatusSetError(uint error)
		{
			m_error_code = error;
		}

        public uint YeDBFilesInit(out uint status, IResourceService resourceService, IProgressWindowService progressWindowService)
        {
            uint ret = YESIGMANET_TRUE;
            int err = 0;
            short num = 0;
            JaltaviaIdeInfoAddCreate jaltaviaIdeInfoAddCreate = new JaltaviaIdeInfoAddCreate(resourceService, progressWindowService);
            // The count written to num chooses the path. If it is 0, this process's temp files are
            // removed, an empty copy is made and the insert runs with false. If it is nonzero and
            // a backup file exists, the insert runs with true. A failed check skips both paths and
            // is recorded at the end.
            err = jaltaviaIdeInfoAddCreate.SolvelorDBAddCheck(ref num);
            if (err == 0)
            {
                if (num == 0)
                {
                    // Formats the process id as eight uppercase hex digits, e.g. id 4660 gives
                    // "00001234".
                    err = jaltaviaIdeInfoAddCreate.SolvelorDBTmpRemove(Process.GetCurrentProcess().Id.ToString("X8"));
                    if (err == 0)
                    {
                        err = jaltaviaIdeInfoAddCreate.SolvelorDBAddEmpCopy();
                    }
                    else
                    {
                        // A failed temp removal returns at once, skipping the copy, insert and
                        // backup removal.
                        status = jaltaviaIdeInfoAddCreate.IdeInfoAdd_Status;
                        if (err != 0)
                        {
                            YeStatusSetError((uint)err);
                            ret = YESIGMANET_FALSE;
                        }
                        return ret;
                    }
                    if (err == 0)
                    {
                        err = jaltaviaIdeInfoAddCreate.SolvelorDBAddDataInsert(false);
                    }
                    if (err != 0 && err != 0)
                    {
                        YeStatusSetError((uint)err);
                        ret = YESIGMANET_FALSE;
                    }
                    // This overwrites err, so the final check sees the backup-removal result; an
                    // insert failure was already recorded above.
                    err = jaltaviaIdeInfoAddCreate.SolvelorDBAddBkRemove();
                }
                else if (jaltaviaIdeInfoAddCreate.IsSolvelorDBAddBackupFile())
                {
                    // This result is overwritten by the insert on the next line, so a failure here
                    // is not reported.
                    err = jaltaviaIdeInfoAddCreate.SolvelorDBTmpRemove(Process.GetCurrentProcess().Id.ToString("X8"));
                    err = jaltaviaIdeInfoAddCreate.SolvelorDBAddDataInsert(true);
                    if (err != 0 && err != 0)
                    {
                        YeStatusSetError((uint)err);
                        ret = YESIGMANET_FALSE;
                    }
                    err = jaltaviaIdeInfoAddCreate.SolvelorDBAddBkRemove();
                }
            }
            status = jaltaviaIdeInfoAddCreate.IdeInfoAdd_Status;
            if (err != 0)
            {
                YeStatusSetError((uint)err);
                ret = YESIGMANET_FALSE;
            }
            return ret;
        }

        /// <summary>
        /// status is a bit mask: 1 temp copy failed, 2 check failed, 4 temp delete failed, 8 final
        /// copy failed. The staged file is committed only when err is 0 and Result is still 1.
        /// </summary>
        public uint YeDBFilesAdd(string strSWDFile, out short Result, out short status)
        {
            uint ret = YESIGMANET_TRUE;
                int err = 0;
                Result = 1;
                string strSWDFileTmp = "";
                JaltaviaAddDatabase jaltaviaAddDatabase = new JaltaviaAddDatabase();
                status = 0;
                err = jaltaviaAddDatabase.YedbDBFilesCopy(strSWDFile, out strSWDFileTmp);
                if (err == 0)
                {
                    err = jaltaviaAddDatabase.YedbDBFilesCheck(strSWDFileTmp, out Result);
                    if (err != 0)
                    {
                        status |= 2;
                    }
                }
                else
                {
                    status |= 1;
                }
                if (err != 0 || Result != 1)
                {
                    if (err != 0)
                    {
                        YeStatusSetError((uint)err);
                        ret = YESIGMANET_FALSE;
                    }
                    // A successful delete resets err to 0, so the final block does not record the
                    // error again; ret was already set to 0 above.
                    err = jaltaviaAddDatabase.YedbDBFilesDelete(strSWDFileTmp);
                    if (err != 0)
                    {
                        status |= 4;
                    }
                }
                else
                {
                    err = jaltaviaAddDatabase.YedbDBAddCopy();
                    if (err != 0)
                    {
                        status |= 8;
                        // The delete result is tested directly, so err keeps the copy error for
                        // the final check.
                        if (jaltaviaAddDatabase.YedbDBFilesDelete(strSWDFileTmp) != 0)
                        {
                            status |= 4;
                        }
                    }
                }
                if (err != 0)
                {
                    YeStatusSetError((uint)err);
                    ret = YESIGMANET_FALSE;
                }
            return ret;
        }
	}
}
