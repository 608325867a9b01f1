/*
 * Code-behind that makes the VMAutoAdjustDetail part of the wizard view model passed in the data
 * context of this screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// 自動調整 詳細設定画面
    /// </summary>
    public partial class ucAutoAdjustDetail : UserControl
    {
        public ucAutoAdjustDetail(ucAutoAdjustWizardViewModel vm)
        {
            DataContext = vm.VMAutoAdjustDetail;
            InitializeComponent();
        }
    }
}
