/*
 * Starts external programs and returns whether the start succeeded. HTML, PDF and other files, and
 * the help file, are opened with whatever program the Windows shell associates with the file's
 * type, and the quoted path is passed as the argument. SigmaWinExecute instead runs a named
 * executable directly. Every launch goes through ProcessStart, which passes any exception to the
 * error service and returns false rather than throwing. IsExistMultipleProcesses separately
 * reports whether another process with this program's name is running.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Infrastructure.Service
{
    public class LaunchService : ILaunchService
    {
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IErrorService _errorService;
        private readonly IMessageBoxService _msgBoxService;
        private readonly IApplicationInfoService _applicationInfoService;



        /// <summary>
        /// Shell call that writes the full path of the program registered for lpFile's extension
        /// into lpResult; its return value is above 32 on success and an error code otherwise.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "FindExecutable")]
        private static extern int FindExecutable(
            string lpFile, string lpDirectory, StringBuilder lpResult);

        /// <summary>
        /// Each service is resolved from the container once, here, so an instance keeps the same
        /// service objects for its whole lifetime.
        /// </summary>
        public LaunchService(IUnityContainer container)
        {
            _regionManager = container.Resolve<IRegionManager>();
            _eventAggregator = container.Resolve<IEventAggregator>();
            _errorService = container.Resolve<IErrorService>();
            _msgBoxService = container.Resolve<IMessageBoxService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
        }

        /// <summary>
        /// Returns the associated program's path, or an empty string when the shell finds none; the
        /// empty name then makes Process.Start throw inside ProcessStart, so the launch reports
        /// false instead of failing here.
        /// </summary>
        private string GetExecProcessName(string fileName)
        {
            // Capacity 260 is the buffer for the associated executable path. FindExecutable
            // expects at least MAX_PATH (260) characters.
            StringBuilder execName = new StringBuilder(260);

            int result = FindExecutable(fileName, null, execName);
            // Any value of 32 or less is a shell error code, so the buffer content is not used.
            if (result <= 32)
            {
                return string.Empty;
            }
            else
            {
                return execName.ToString();
            }
        }

        /// <summary>
        /// ＨＴＭＬファイルの判定と起動を行う
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool LnchExecute(LaunchFileFormat fileFormat, string filePath, string param)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            String execCmd = "";
            // Every branch looks up the program the same way and differs only in the argument;
            // only HTML appends param straight onto the path with no separator, e.g.
            // "C:\doc\a.html" + "#sec2" is passed as "C:\doc\a.html#sec2" in quotes.
            switch (fileFormat)
            {
                case LaunchFileFormat.HTML:
                    //拡張子からブラウザへのパスを取得する
                    psi.FileName = GetExecProcessName(filePath);
                    execCmd = filePath + param;
                    break;
                case LaunchFileFormat.PDF:
                    //拡張子からブラウザへのパスを取得する
                    psi.FileName = GetExecProcessName(filePath);
                    execCmd = filePath;
                    break;
                default:
                    //拡張子からブラウザへのパスを取得する
                    psi.FileName = GetExecProcessName(filePath);
                    execCmd = filePath;
                    break;
            }

            //引数にダブルクォーテーションで囲まれた検索文字列を指定する
            psi.Arguments = @"""" + execCmd + @"""";
            // 起動を行う
            if (!ProcessStart(psi))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ＨＴＭＬファイルの判定と起動を行う
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool HelpExecute(string parafileName = "", string paraId = "")
        {
            // The program is looked up from the plain help path, before any route is appended, so
            // the appended part never affects which program is chosen.
            string filePath = _applicationInfoService.GetHelpPath();
            string execCmd = "";
            ProcessStartInfo psi = new ProcessStartInfo();

            //拡張子からブラウザへのパスを取得する
            psi.FileName = GetExecProcessName(filePath);

            execCmd = filePath;

            // Builds a route after the path: parafileName "setup" and paraId "p1" give
            // path#!/setup/p1; paraId is ignored when parafileName is empty, and with both empty
            // the bare path is opened.
            if (parafileName != "")
            {
                //デフォルトのページ指定ではない場合は、#!/〇〇を追加する
                execCmd = execCmd + "#!/" + parafileName;

                if (paraId != "")
                {
                    //アンカー名の指定があれば、/△△を追加する
                    execCmd = execCmd + "/" + paraId;
                }
            }
            
            //引数にダブルクォーテーションで囲まれた検索文字列を指定する
            psi.Arguments = @"""" + execCmd + @"""";

            // 起動を行う
            if (!ProcessStart(psi))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// No shell lookup and no quoting here: strExecFilePath is started as given and
        /// strParaFilePath is passed unchanged, so a path containing spaces must already be quoted
        /// by the caller.
        /// </summary>
        public bool SigmaWinExecute(string strExecFilePath, string strParaFilePath)
        {
            ProcessStartInfo psi = new ProcessStartInfo();

            psi.FileName = strExecFilePath;
            psi.Arguments = strParaFilePath;

            if (!ProcessStart(psi))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both catch branches behave the same: the exception is stored in the error service and
        /// false is returned. The started process is not kept or waited for, so true only means the
        /// start call returned.
        /// </summary>
        public bool ProcessStart(ProcessStartInfo psi)
        {
            try
            {
                Process p = Process.Start(psi);
            }
            catch (System.InvalidOperationException e)
            {
                _errorService.SetErrorException(e);
                return false;
            }
            catch (Exception e)
            {
                _errorService.SetErrorException(e);
                return false;
            }
            return true;
        }


        /// <summary>
        /// The count includes this process, because it shares its own name; two running copies give
        /// a length of 2 and therefore true.
        /// </summary>
        public bool IsExistMultipleProcesses()
        {
            //アプリケーションが2つ以上起動されているか調べる
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                //2つ以上起動されていた時はTrueを返す
                return true;
            }
            return false;
        }
    }
}
