/*
 * Base for combo box items. Disp and Val are plain properties that raise no change notification.
 * IsShow notifies through SetProperty and starts as true.
 */
using System;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public class ItemCombBase : BindableBase
    {
        // 表示のみで使われ、選択値は行わない
        public String Disp
        {
            get;
            set;
        }

        // ComboBox.SelectedValueで選択値の選択を行う為
        public int Val
        {
            get;
            set;
        }

        private bool _IsShow = true;
        public bool IsShow
        {
            get
            {
                return _IsShow;
            }
            set
            {
                SetProperty(ref _IsShow, value);
            }
        }
    }
}
