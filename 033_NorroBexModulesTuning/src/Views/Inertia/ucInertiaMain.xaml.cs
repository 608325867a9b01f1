/*
 * Code-behind that makes the VMInertiaMain part of the InertiaWizardViewModel passed in the data
 * context of this screen.
 */
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.Inertia;

namespace NorroBex.Modules.Tuning.Views.Inertia
{
    /// <summary>
    /// イナーシャ ウィザードのメイン画面
    /// </summary>
    public partial class ucInertiaMain : UserControl
    {
        public ucInertiaMain(InertiaWizardViewModel vm)
        {
            DataContext = vm.VMInertiaMain;
            InitializeComponent();
        }
    }
}
