namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// コンボベース（XAMLとバインド繋げる用）
    /// </summary>
    public class ItemComboBase
    {
        /// <summary>
        /// 表示テキスト
        /// </summary>
        public string Disp { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        public int Val { get; set; }

        /// <summary>
        /// 単位文字列（表示用）
        /// </summary>
        public string UnitNm { get; set; }
    }
}
