namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// コンボボックス用共通Item
    /// </summary>
    public class ItemComboInfo
    {
        #region --- Property ---

        /// <summary>
        /// 固有の値
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 表示文字
        /// </summary>
        public string Name { get; set; }
        #endregion Property
    }
}
