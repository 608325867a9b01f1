/*
 * Decides whether a port number is a remote port: 11 through 14 inclusive return true, and every
 * other value returns false.
 */
namespace NorroBex.Modules.Connect.Interfaces
{
    /// <summary>
    /// リモートチェック
    /// </summary>
    static class Remote
    {
        /// <summary>
        /// リモートチェック
        /// </summary>
        /// <param name="nPortNo">ポート番号</param>
        /// <returns>リモートの場合はtrue、リモートではない場合はfalse</returns>
        public static bool CheckRemote(int nPortNo)
        {
            bool bRet = false;
            // リモート用に使用するポート番号の場合は、trueを返す
            if ((11 <= nPortNo) && (nPortNo <= 14)) //リモート用のポート番号は11～14
            {
                bRet = true;
            }
            return bRet;
        }
    }
}
