/*
 * Code-behind that makes the VMAutoAdjustAutomatic part of the wizard view model passed in the
 * data context of this screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// 自動調整 実行画面
    /// </summary>
    public partial class ucAutoAdjustAutomatic : UserControl
    {
        public ucAutoAdjustAutomatic(ucAutoAdjustWizardViewModel vm)
        {
            DataContext = vm.VMAutoAdjustAutomatic;
            InitializeComponent();
        }
    }
}
