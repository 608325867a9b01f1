namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /// <summary>
    /// リストボックスコンテンツ（戻すリスト用）
    /// </summary>
    public class ItemSelectBackList
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemSelectBackList()
        {
        }
        #endregion
        #region プロパティー（パブリック）
        /// <summary>
        /// リストに表示している値
        /// </summary>
        public string ListId { get; set; }
        /// <summary>
        /// リストの順番
        /// </summary>
        public int ListNo { get; set; }
        #endregion
    }
}
