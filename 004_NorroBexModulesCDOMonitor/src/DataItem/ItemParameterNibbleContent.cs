namespace NorroBex.Modules.CDOMonitor.DataItem
{
    /// <summary>
    /// One selectable value of a nibble field: ContentValue is the number and ContentName is its
    /// label. This is plain data with no change notification.
    /// </summary>
    public class ItemParameterNibbleContent
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterNibbleContent() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="content_id">内容ID</param>
        /// <param name="content_value">内容数値</param>
        /// <param name="content_name">内容名称</param>
        public ItemParameterNibbleContent(long content_id, int content_value, string content_name)
        {
            ContentId = content_id;
            ContentValue = content_value;
            ContentName = content_name;
        }

        /// <summary>
        /// 内容ID
        /// </summary>
        public long ContentId { get; set; }
        /// <summary>
        /// 内容数値
        /// </summary>
        public int ContentValue { get; set; }
        /// <summary>
        /// 内容名称
        /// </summary>
        public string ContentName { get; set; }
    }
}
