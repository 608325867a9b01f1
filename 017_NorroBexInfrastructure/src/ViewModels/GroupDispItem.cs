using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Infrastructure.ViewModels
{
    /// <summary>
    /// ListBoxに表示するグループ内データ
    /// </summary>
    public class GroupDispItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GroupDispItem()
        {
            // Both texts start empty rather than null, so a new item shows blank text until it is
            // set.
            this.GroupTitle = string.Empty;
            this.GroupNote  = string.Empty;
        }

        /// <summary>
        /// グループタイトル
        /// </summary>
        public string GroupTitle { get; set; }

        /// <summary>
        /// グループ説明
        /// </summary>
        public string GroupNote  { get; set; }
    }
}
