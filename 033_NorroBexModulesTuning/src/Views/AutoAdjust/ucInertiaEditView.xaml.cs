/*
 * Code-behind that uses the given view model from the AutoAdjust namespace as this screen's data
 * context.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;

namespace NorroBex.Modules.Tuning.Views.AutoAdjust
{
    /// <summary>
    /// イナーシャ値編集画面
    /// </summary>
    public partial class ucInertiaEditView : UserControl
    {
        public ucInertiaEditView(ucInertiaEditViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
