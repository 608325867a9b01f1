using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Ripple.Enums;

namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// One step of the processing-state bar; IsOn marks the step in progress.
    /// </summary>
    public class ItemProcessingState : BindableBase
    {
        public string StatusNm { get; set; }                                        //【ステータス名称】
        public EnumProcessingState StateType { get; set; }                          //【ステータス種別】

        private bool _IsOn = false;
        public bool IsOn                                                            //【選択中】
        {
            get { return _IsOn; }
            set { SetProperty(ref _IsOn, value); }
        }
    }
}
