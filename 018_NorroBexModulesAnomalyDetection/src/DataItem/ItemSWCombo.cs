/*
 * One combo box entry that pairs a numeric setting Val with its display text Disp. Both raise
 * change notification, and Disp starts as null rather than empty.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public class ItemSWCombo : BindableBase
    {
        /// <summary>
        /// Compared as a double, so a SelectedValue match needs exactly the same value.
        /// </summary>
        private double _Val;
        /// <summary>
        /// 設定値
        /// </summary>
        public double Val
        {
            get
            {
                return _Val;
            }
            set
            {
                SetProperty(ref _Val, value);
            }
        }

        private string _Disp;
        /// <summary>
        /// 表示名
        /// </summary>
        public string Disp
        {
            get
            {
                return _Disp;
            }
            set
            {
                SetProperty(ref _Disp, value);
            }
        }
    }
}
