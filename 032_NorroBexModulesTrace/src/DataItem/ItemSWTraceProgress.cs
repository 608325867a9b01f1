/*
 * Bindable row for trace progress: ProgNm and IsRun notify a bound view through SetProperty, while
 * ProgID is a plain auto-property that raises no change notification.
 */
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.DataItem
{
    public class ItemSWTraceProgress : BindableBase
    {
        #region  公共属性
        public string ProgNm
        {
            get { return _ProgNm; }
            set { SetProperty(ref _ProgNm, value); }
        }
        private string _ProgNm = string.Empty;
        public int ProgID { get; set; }

        public bool IsRun
        {
            get { return _IsRun; }
            set { SetProperty(ref _IsRun, value); }
        }
        private bool _IsRun;
        #endregion
    }
}
