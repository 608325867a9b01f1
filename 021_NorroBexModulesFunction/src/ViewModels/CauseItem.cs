using System.Collections.ObjectModel;

namespace NorroBex.Modules.Function.ViewModels
{
    /// <summary>
    /// 表示項目
    /// </summary>
    public class CauseItem
    {
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CauseItem()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        public CauseItem(uint no, string name)
        {
            No = no;
            Name = name;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        /// <param name="parent"></param>
        public CauseItem(uint no, string name, CauseItem parent)
        {
            No = no;
            Name = name;
            // The parent link is set one way only. This item is not added to the parent's
            // Children, so callers must add it.
            Parent = parent;
        }
        #endregion

        /// <summary>
        /// #
        /// </summary>
        public uint No { get; set; }
        /// <summary>
        /// 表示項目名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 親項目
        /// </summary>
        public CauseItem Parent { get; set; }

        /// <summary>
        /// 子要素リスト
        /// </summary>
        public ObservableCollection<CauseItem> Children
        {
            get { return _children; }
            set { _children = value; }
        }
        /// <summary>
        /// The list starts empty rather than null. The setter can still replace it with any value.
        /// </summary>
        private ObservableCollection<CauseItem> _children = new ObservableCollection<CauseItem>();
    }
}
