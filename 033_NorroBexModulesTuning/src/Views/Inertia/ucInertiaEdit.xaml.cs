/*
 * Code-behind that uses the given view model from the Inertia namespace as this screen's data
 * context.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.Inertia;

namespace NorroBex.Modules.Tuning.Views.Inertia
{
    /// <summary>
    /// イナーシャ値設定画面
    /// </summary>
    public partial class ucInertiaEdit : UserControl
    {
        public ucInertiaEdit(ucInertiaEditViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
