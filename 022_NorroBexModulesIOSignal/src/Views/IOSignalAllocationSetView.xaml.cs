/*
 * Code-behind for the apply-confirmation dialog. It sets the main window as owner when an
 * application exists. It then creates its view model with this window, an Exclamation icon, three
 * empty strings and an OK result, and binds that view model as DataContext.
 */
using System.Windows;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using NorroBex.Modules.IOSignal.ViewModels;

namespace NorroBex.Modules.IOSignal.Views
{
    /// <summary>
    /// IOSignalAllocationSetView.xaml の相互作用ロジック（反映の確認ダイアログ）
    /// </summary>
    public partial class IOSignalAllocationSetView : Window
    {
        public IOSignalAllocationSetViewModel _iosignalAllocationSetViewModel;

        public IOSignalAllocationSetView(IUnityContainer container)
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current?.MainWindow;
            _iosignalAllocationSetViewModel = new IOSignalAllocationSetViewModel(container, this, MessageBoxIcon.Exclamation, string.Empty, string.Empty, string.Empty, System.Windows.Forms.DialogResult.OK);
            DataContext = _iosignalAllocationSetViewModel;
        }
    }
}
