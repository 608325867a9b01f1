namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// パラメータファイルのヘッダ情報
    /// </summary>
    public class FileHederData
    {
        public string FileSpec = string.Empty;  // ファイル仕様
        public string FileType = string.Empty;  // ファイル種別
        public string MadeBy = string.Empty;    // 作成元
        public string DateTime = string.Empty;  // 作成日
    }
}
