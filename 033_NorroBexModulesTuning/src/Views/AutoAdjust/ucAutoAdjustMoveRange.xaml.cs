/*
 * Binds this screen directly to the ucAutoAdjustMoveRangeViewModel it is given, then hands that
 * view model a reference back to the screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// 移動量設定画面
    /// </summary>
    public partial class ucAutoAdjustMoveRange : UserControl
    {
        public ucAutoAdjustMoveRange(ucAutoAdjustMoveRangeViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
            vm.ParentView = this;
        }
    }
}
