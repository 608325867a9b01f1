/*
 * Plain data holders for two selection combo boxes. One pairs a display name with a numeric range
 * value; the other carries an id, a display name and a separate view name. Neither has any
 * behaviour beyond storing its properties.
 */
namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// 動作範囲の設定選択コンボ
    /// </summary>
    public class RangeCombItem
    {
        /// <summary>
        /// 表示名
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 動作範囲 下限
        /// </summary>
        public double RangeVal
        {
            get;
            set;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RangeCombItem()
        {
            // Both constructors start strings as empty rather than null and RangeVal at 0, so a
            // new item holds no null string until a caller assigns one.
            this.Name = string.Empty;
            this.RangeVal = 0;
        }

    }
    /// <summary>
    /// 移動パターンの選択コンボ
    /// </summary>
    public class OperationPattarnCombItem
    {
        public string Id
        {
            get;
            set;
        }
        /// <summary>
        /// 表示名
        /// </summary>
        public string Name
        {
            get;
            set;
        }
        public string ViewName
        {
            get;
            set;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperationPattarnCombItem()
        {
            this.Id = string.Empty;
            this.Name = string.Empty;
            this.ViewName = string.Empty;
        }

    }

}
