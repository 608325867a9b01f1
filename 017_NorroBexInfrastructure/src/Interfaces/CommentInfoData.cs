/*
 * Holds the two comment strings for one axis of a parameter file, each empty by default.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// パラメータファイルの軸毎のコメント
    /// </summary>
    public class CommentInfoData
    {
        public string Comment = string.Empty;       // コメント
        public string AxisComment = string.Empty;   // サーボ名称コメント
    }
}
