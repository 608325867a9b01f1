/*
 * Declares how a project file is chosen and opened through the Programmer. The file dialog and the
 * security dialog fill ref strings, and the open requests return a long status. OpenProjectFileReq
 * takes the path by ref, so the implementation may replace the caller's path.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Programmerのプロジェクトファイルサービスインターフェイス
    /// </summary>
    public interface IMpeProjectFileService
    {
        /// <summary>
        /// Programmerにプロジェクトファイルオープン要求
        /// </summary>
        /// <param name="strYMW7FilePath"></param>
        /// <param name="strTempFolderPath"></param>
        /// <returns></returns>
        long OpenProjectFileReq(ref string strYMW7FilePath, string strTempFolderPath);
        /// <summary>
        /// Takes the path by value plus nType and default credentials, unlike OpenProjectFileReq.
        /// </summary>
        long OpenProjectFileReqFromSecurityCheck(string strYMW7FilePath,int nType,string strDefName,
                                                      string strDefPass, string strReProjectPass);
        /// <summary>
        /// プロジェクトファイルオープンファイルダイアログを表示します。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        bool ShowYMW7FileOpenDialog(ref string filePath);
        /// <summary>
        /// Writes the project pass, logon name and logon pass back through ref; the strDef and
        /// strReProjectPass inputs mirror OpenProjectFileReqFromSecurityCheck.
        /// </summary>
        bool ShowSecurityCheckDialog(ref string projectPass, ref string logonName, ref string logonPass
                                    , int nType, string strDefName, string strDefPass, string strReProjectPass);
    }
}
