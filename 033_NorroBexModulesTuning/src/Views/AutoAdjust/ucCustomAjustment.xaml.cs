/*
 * Code-behind that uses the ucCustomAjustmentViewModel it is given, as is, as the data context of
 * this screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// カスタム調整の選択画面
    /// </summary>
    public partial class ucCustomAjustment : UserControl
    {
        public ucCustomAjustment(ucCustomAjustmentViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
