/*
 * Supplies a bindable list of combo entries and the selected value, remembering the previous
 * selection so it can be put back when a value is out of range.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// SW用 範囲付きコンボ データバインドする側
    /// </summary>
    public class ItemSWRangeComboInfo : BindableBase
    {
        /// <summary>
        /// Starts as an empty collection, so bindings never see null; replacing the whole
        /// collection notifies, while item changes notify through the collection itself.
        /// </summary>
        private ObservableCollection<ItemSWCombo> _ListSource = new ObservableCollection<ItemSWCombo>();
        /// <summary>
        /// ソース
        /// </summary>
        public ObservableCollection<ItemSWCombo> ListSource
        {
            get
            {
                return this._ListSource;
            }
            set
            {
                this.SetProperty(ref this._ListSource, value);
            }
        }

        private double _SelectVal;
        /// <summary>
        /// 選択Val
        /// </summary>
        public double SelectVal
        {
            get
            {
                return this._SelectVal;
            }
            set
            {
                // Uses exact double comparison; an equal value returns early so BackupSelectVal
                // keeps the older selection.
                if(this._SelectVal == value)
                {
                    return;
                }
                // Only one step of history is kept: 10 then 20 leaves BackupSelectVal at 10, and
                // assigning 10 back then makes BackupSelectVal 20.
                this.BackupSelectVal = this._SelectVal;
                this.SetProperty(ref this._SelectVal, value);
            }
        }

        /// <summary>
        /// 範囲外のときに値を戻す用
        /// </summary>
        public double BackupSelectVal { get;set; }
    }
}
