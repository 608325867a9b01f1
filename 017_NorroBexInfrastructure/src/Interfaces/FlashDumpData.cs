/*
 * Carries a single string field, Dump, set to empty instead of null.
 */
namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// テーブル編集ファイルのフラッシュダンプ（1行分の文字列）
    /// </summary>
    public class FlashDumpData
    {
        public string Dump = string.Empty;
    }
}
