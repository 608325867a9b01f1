/*
 * Asks another running process to open a project file, choosing which process should receive the
 * request. After a file dialog, each process found under the name "FWXIDE" is probed in turn. Each
 * probe has that process write a shared "Result.txt" in the given temp folder, which is then
 * polled, read and deleted before the next probe. The first process that reports no error gets the
 * open request; otherwise -1 is passed as the process id. A second entry point collects a project
 * password and logon credentials in a WPF dialog and sends the open request with them.
 */
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using System.IO;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Infrastructure.Views;
using System.Windows;

namespace NorroBex.Infrastructure.Service
{
    public class MpeProjectFileAccessService : IMpeProjectFileService
    {
        /// <summary>
        /// Resolved once from the container and used for the process lookup and for every check and
        /// open request.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        public MpeProjectFileAccessService(IUnityContainer container)
        {
            _interprocComService = container.Resolve<IInterprocessComService>();
        }

        /// <summary>
        /// Returns -1 and leaves strYMW7FilePath unchanged when the dialog is cancelled; otherwise
        /// returns whatever SendOpenProjectReq returns.
        /// </summary>
        public long OpenProjectFileReq(ref string strYMW7FilePath, string strTempFolderPath)
        {
            long result = -1L;
            string sProjectPass = string.Empty;
            string sLogonName = string.Empty;
            string sLogonPass = string.Empty;
            int nReqProcessId = -1;

            // 프로젝트 파일 열기 다이얼로그 표시
            if (ShowYMW7FileOpenDialog(ref strYMW7FilePath))
            {
                // 전달할 대상 찾기
                result = CheckSameProjectFileOpenForMPE(strYMW7FilePath, strTempFolderPath, ref nReqProcessId);
                // E_TRUE comes back when no FWXIDE process runs or the last wait timed out; in
                // every case except a clean match, the request goes out with process id -1.
                if (result == ErrorInfo.E_TRUE)
                {
                    // 대상이 없으면 실행되어 있지 않은 인스턴스이면 일단 OpenFile로 실행한다
                    nReqProcessId = -1;
                }
                // 프로세스가 열려 있으면 대상 프로젝트를 열라고 요청한다
                result = _interprocComService.SendOpenProjectReq(strYMW7FilePath, sProjectPass, sLogonName, sLogonPass, nReqProcessId, false);
            }
            return result;
        }

        /// <summary>
        /// A cancelled dialog returns E_NO_ERROR without sending any request.
        /// </summary>
        public long OpenProjectFileReqFromSecurityCheck(string strYMW7FilePath, int nType, string strDefName, string strDefPass, string strReProjectPass)
        {
            long result = ErrorInfo.E_NO_ERROR;
            string sProjectPass = string.Empty;
            string sLogonName = string.Empty;
            string sLogonPass = string.Empty;
            int nReqProcessId = -1;

            // 프로젝트 파일 Security Check 대화상자 표시
            if (ShowSecurityCheckDialog(ref sProjectPass, ref sLogonName, ref sLogonPass, nType, strDefName, strDefPass, strReProjectPass) == false)
            {
                result = ErrorInfo.E_NO_ERROR;
            }
            else
            {
                long ret = ErrorInfo.E_NO_ERROR;

                // Blank credentials are still sent; the code below only replaces the request's
                // result with this one when the request itself fails. For example, an empty logon
                // name plus a failing request returns this code rather than the request's error.
                if (string.IsNullOrEmpty(sLogonName)  || string.IsNullOrEmpty(sLogonPass))
                {
                    // ID / PW공란검사
                    ret = 0xA0A0546DL;
                }
                // 대상 프로젝트 파일을 열어준다
                result = _interprocComService.SendOpenProjectReq(strYMW7FilePath, sProjectPass, sLogonName, sLogonPass, nReqProcessId, true);
                if (result != ErrorInfo.E_NO_ERROR && ret != ErrorInfo.E_NO_ERROR)
                {
                    // 에러가 발생했는데 Id/PW가 공란이었을 경우
                    result = ret;
                }
            }
            return result;
        }

        public bool ShowYMW7FileOpenDialog(ref string filePath)
        {
            bool result = false;

            // RestoreDirectory puts the process's current directory back after the dialog closes.
            OpenFileDialog dlg = new OpenFileDialog
            {
                DefaultExt = ".YMW7",
                Filter = Properties.Resources.FILE_DIALOG_FILTER_YMW7,
                Title = Properties.Resources.FILE_DIALOG_TITLE_YMW7,
                RestoreDirectory = true
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                result = true;
                filePath = dlg.FileName;
            }
            return result;
        }

        /// <summary>
        /// Each ref argument is overwritten only with a non-null view-model value, so the caller's
        /// values survive otherwise; the owner is the WPF main window, so the dialog is modal over
        /// it.
        /// </summary>
        public bool ShowSecurityCheckDialog(ref string projectPass, ref string logonName, ref string logonPass, int nType, string strDefName, string strDefPass, string strReProjectPass)
        {
            bool result = false;

            using (var vm = new SecurityCheckViewModel(nType, strDefName, strDefPass, strReProjectPass))
            {
                using (SecurityCheckView view = new SecurityCheckView(vm))
                {
                    view.Owner = System.Windows.Application.Current.MainWindow;
                    view.ShowDialog();
                    result = vm.DialogResult;
                    if (vm.ProjectPass != null)
                    {
                        projectPass = vm.ProjectPass;
                    }
                    if (vm.LogonName != null)
                    {
                        logonName = vm.LogonName;
                    }
                    if (vm.LogonPass != null)
                    {
                        logonPass = vm.LogonPass;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Probes processes in list order and stops at the first one whose result file reports no
        /// error, storing its id in nReqProcessId; otherwise the last probe's result is returned
        /// and nReqProcessId is left as passed in.
        /// </summary>
        public long CheckSameProjectFileOpenForMPE(string in_strYMW7FilePath, string strTempFolderPath, ref int nReqProcessId)
        {
            long result = ErrorInfo.E_NO_ERROR;
            List<int> procIdList = new List<int>();
            string strResultFilePath = strTempFolderPath + "\\Result.txt";

            _interprocComService.GetProcessIdByName("FWXIDE", ref procIdList);

            // 실행되고 있는 FWX가 있는지 확인해서 있으면 대상 중에 같은 프로젝트 파일이 열려있는지 체크한다
            if (procIdList.Count > 0)
            {
                // 실행되고 있는 FWX들중 같은 프로젝트 파일이 열려있는지 체크한다
                // 모든 프로세스를 체크해봐야 하므로 여기서는 proc id를 넘기지 않는다
                for (int nIndex = 0; nIndex < procIdList.Count; nIndex++)
                {
                    // Every process writes to the same path, so the file is removed after each
                    // probe to keep a stale result from answering for the next process.
                    result = _interprocComService.SendCheckOpenProjectReq(in_strYMW7FilePath, strResultFilePath, procIdList[nIndex]);
                    result = WaitResultFileExist(strResultFilePath);

                    if (File.Exists(strResultFilePath))
                    {
                        File.Delete(strResultFilePath);
                    }
                    if (result == ErrorInfo.E_NO_ERROR)
                    {
                        nReqProcessId = procIdList[nIndex];
                        break;
                    }
                }
            }
            else
            {
                result = ErrorInfo.E_TRUE;
            }

            return result;
        }

        /// <summary>
        /// Sleeps before each check, up to 10 times at 3000 ms, so one probe can block the calling
        /// thread for about 30 seconds; returns E_TRUE if the file never appears or never opens.
        /// </summary>
        private long WaitResultFileExist(string sFilePath)
        {
            long result = ErrorInfo.E_TRUE;
            const int nWaitCount = 10;
            const int nWaitTime = 3000;

            for (int nCount = 0; nCount < nWaitCount; nCount++)
            {
                System.Threading.Thread.Sleep(nWaitTime);
                if (File.Exists(sFilePath) && !CheckFileLocked(sFilePath, ref result))
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true while the file cannot be opened exclusively, false once it can. lRet is
        /// then E_NO_ERROR, or -1 if the first line contains "Error". It is the hex value of the
        /// second word when that line splits into exactly two words; e.g. "Error 1F" gives 31.
        /// </summary>
        private bool CheckFileLocked(string sFilePath, ref long lRet)
        {
            bool checkENd = true;

            try
            {
                // FileShare.None makes the open throw while the writing process still holds the
                // file, and the catch turns that into another wait cycle.
                using (FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    checkENd = false;
                    lRet = ErrorInfo.E_NO_ERROR;
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        string sLine = sr.ReadLine();
                        if (sLine != null && sLine.Trim().Contains("Error"))
                        {
                            lRet = -1L;
                            string[] aHResults = sLine.Split(' ');
                            if (aHResults.Length == 2)
                            {
                                lRet = System.Convert.ToUInt32(aHResults[1], 16);
                            }
                        }
                    }
                }
            }
            catch
            {
                // do nothing
            }
            // Once the file could be opened, any value other than E_NO_ERROR deletes the file
            // here.
            if (!checkENd && lRet != ErrorInfo.E_NO_ERROR)
            {
                // 실패했으면 파일을 지운다
                File.Delete(sFilePath);
            }
            return checkENd;
        }
    }
}
