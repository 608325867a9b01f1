/*
 * Tracks whether one display axis is shown and pushes that choice onto the chart series attached
 * to it. ItemDispAxisInfo raises change notifications and, when IsSelect is set, updates each
 * series' IsShow and Visibility. ItemBacupDispAxisInfo keeps a notification-free copy of the
 * selection and can restore each series from its own IsShowBackup flag. Both turn a change from
 * true straight to null into false.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Modules.Trace.DataItem
{
    public class ItemDispAxisInfo : BindableBase
    {
        public ItemDispAxisInfo()
        {
            // Set before Data is assigned, so no series is touched; assigning Data later does not
            // apply the current selection until IsSelect is set again.
            this.IsSelect = true;
            AxisNm = string.Empty;
            DataNo = 0;
        }
        private bool? _IsSelect;
        /// <summary>
        /// 選択されているか
        /// </summary>
        public bool? IsSelect
        {
            get
            {
                return this._IsSelect;
            }
            set
            {                
                // Example: true then null stores false and hides every series; null is only kept
                // when the current value is false or null, as SetNull arranges.
                if(this._IsSelect == true && value == null)
                {
                    value = false;
                }
                this.SetProperty(ref this._IsSelect, value);

                // The loop runs even when SetProperty found no change, so setting the same value
                // again reapplies visibility to all series.
                if (this.Data == null || this._IsSelect == null)
                {
                    return;
                }

                foreach (SWXYDataSeries series in this.Data)
                {
                    series.IsShow = this._IsSelect.Value;
                    if (series.IsShow)
                    {
                        series.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        series.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        private string _AxisNm;
        /// <summary>
        /// 軸名称
        /// </summary>
        public string AxisNm
        {
            get
            {
                return this._AxisNm;
            }
            set
            {
                this.SetProperty(ref this._AxisNm, value);
            }
        }

        private ushort _DataNo;
        /// <summary>
        /// データ番号
        /// </summary>
        public ushort DataNo
        {
            get
            {
                return this._DataNo;
            }
            set
            {
                this.SetProperty(ref this._DataNo, value);
            }
        }
        /// <summary>
        /// データ
        /// </summary>
        public IEnumerable<SWXYDataSeries> Data;


        /// <summary>
        /// Writes false to the backing field first, without notification, so the setter does not
        /// turn the following null into false; the null is stored and the setter returns before
        /// touching any series.
        /// </summary>
        public void SetNull()
        {
            this._IsSelect = false;
            this.IsSelect = null;
        }
    }
    /// <summary>
    /// 軸表示切り替えバックアップ
    /// </summary>
    public class ItemBacupDispAxisInfo
    {
        private bool? _IsSelect;
        /// <summary>
        /// 選択されているか
        /// </summary>
        public bool? IsSelect
        {
            get
            {
                return this._IsSelect;
            }
            set
            {
                if (this._IsSelect == true && value == null)
                {
                    value = false;
                }
                this._IsSelect = value;
            }
        }

        /// <summary>
        /// データ
        /// </summary>
        public IEnumerable<SWXYDataSeries> Data;

        /// <summary>
        /// 表示切り替え変更時キャンセル
        /// </summary>
        public void CancelChange()
        {
            // Each series goes back to whatever its IsShowBackup holds, regardless of IsSelect;
            // with no Data nothing happens.
            if (this.Data == null)
            {
                return;
            }
            foreach (SWXYDataSeries series in this.Data)
            {
                series.IsShow = series.IsShowBackup;
                if (series.IsShow)
                {
                    series.Visibility = Visibility.Visible;
                }
                else
                {
                    series.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
