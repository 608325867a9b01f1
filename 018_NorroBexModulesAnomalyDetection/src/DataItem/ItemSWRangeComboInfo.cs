/*
 * Combo box state: the entry list and the selected value. The value held before the latest change
 * is kept in BackupSelectVal.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Collections.ObjectModel;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public class ItemSWRangeComboInfo : BindableBase
    {
        /// <summary>
        /// コンボボックスのデータリスト
        /// </summary>
        private ObservableCollection<ItemSWCombo> _ListSource = new ObservableCollection<ItemSWCombo>();
        public ObservableCollection<ItemSWCombo> ListSource
        {
            get
            {
                return _ListSource;
            }
            set
            {
                SetProperty(ref _ListSource, value);
            }
        }

        // ComboBox.SelectedValueで選択値の選択を行う為
        private double _SelectVal = 0.0;
        public double SelectVal
        {
            get
            {
                return _SelectVal;
            }
            set
            {
                // Returning early on an equal value stops BackupSelectVal from being overwritten
                // with the current value. For example, setting 1.0 and then 2.0 leaves the backup
                // at 1.0, and setting 2.0 again keeps it at 1.0.
                if (_SelectVal == value)
                {
                    return;
                }

                BackupSelectVal = _SelectVal;
                SetProperty(ref _SelectVal, value);
            }
        }

        public double BackupSelectVal
        {
            get;
            set;
        }
    }
}
