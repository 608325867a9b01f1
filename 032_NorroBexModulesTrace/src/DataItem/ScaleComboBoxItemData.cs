using System.Windows.Controls;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// Y軸のスケールComboBox用データ項目定義クラス
    /// </summary>
    public class ScaleComboBoxItemData
    {
        /// <summary>
        /// 表示用文字列
        /// </summary>
        /// <remarks>10/10、-2/10など</remarks>
        public string Disp { get; set; }

        /// <summary>
        /// 表示中Y軸に設定する値（素の十進数値）
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// チャンネル2表示中Y軸に設定する値（素の十進数値）
        /// </summary>
        public decimal Value_Ch { get; set; }
    }
}
