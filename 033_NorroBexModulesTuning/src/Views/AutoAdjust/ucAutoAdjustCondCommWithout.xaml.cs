/*
 * Binds this screen to the wizard's VMAutoAdjustCondCommWithout part and hands that part a
 * reference back to the screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// 自動調整 動作条件設定画面
    /// </summary>
    public partial class ucAutoAdjustCondCommWithout : UserControl
    {
        public ucAutoAdjustCondCommWithout(ucAutoAdjustWizardViewModel vm)
        {
            DataContext = vm.VMAutoAdjustCondCommWithout;
            InitializeComponent();
            // Done after InitializeComponent, so the view model gets a fully loaded control.
            vm.VMAutoAdjustCondCommWithout.ParentView = this;
        }
    }
}
