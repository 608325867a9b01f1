/*
 * Pairs a numeric value with its display text for one combo box entry, raising a change
 * notification through BindableBase when either is set to a different value.
 */
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// SW用 コンボ
    /// </summary>
    public class ItemSWCombo : BindableBase
    {
        private double _Val;
        /// <summary>
        /// 数値
        /// </summary>
        public double Val
        {
            get
            {
                return this._Val;
            }
            set
            {
                this.SetProperty(ref this._Val, value);
            }
        }

        private string _Disp;
        /// <summary>
        /// 表示
        /// </summary>
        public string Disp
        {
            get
            {
                return this._Disp;
            }
            set
            {
                this.SetProperty(ref this._Disp, value);
            }
        }
    }
}
