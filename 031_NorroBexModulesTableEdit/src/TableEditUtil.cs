namespace NorroBex.Modules.TableEdit
{
    /// <summary>
    /// テーブル編集の共通定義
    /// </summary>
    internal static class TableEditUtil
    {
        /// <summary>
        /// セルメニューを開いたセルの種別（0:列ヘッダ、それ以外:セル）
        /// </summary>
        internal enum FormType
        {
            TABLEVIEW = 0,      // 列ヘッダ（列の削除）
            FORMVIEW = 2,       // セル（読込・書込）
        }
    }
}
