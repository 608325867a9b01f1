/*
 * Code-behind that makes the VMAutoAdjustPattern part of the wizard view model passed in the data
 * context of this screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// 自動調整 試運転動作設定画面
    /// </summary>
    public partial class ucAutoAdjustPattern : UserControl
    {
        public ucAutoAdjustPattern(ucAutoAdjustWizardViewModel vm)
        {
            DataContext = vm.VMAutoAdjustPattern;
            InitializeComponent();
        }
    }
}
