/*
 * Code-behind for the allocation-mode selection dialog. The constructor parents the window to the
 * application's main window and builds its view model from the container, allocation type, mode
 * list and component ID list. That view model becomes the DataContext, and each later combo-box
 * selection change is forwarded to it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Microsoft.Practices.Unity;
using NorroBex.Modules.IOSignal.ViewModels;

namespace NorroBex.Modules.IOSignal.Views
{
    /// <summary>
    /// IOSignalAllocationModeView.xaml の相互作用ロジック（割付モードの選択ダイアログ）
    /// </summary>
    public partial class IOSignalAllocationModeView : Window
    {
        public IOSignalAllocationModeViewModel _iosignalAllocationSetViewModel;

        public IOSignalAllocationModeView(IUnityContainer container, uint allocationType, List<uint> allocationMode, List<uint> cmpIdList)
        {
            InitializeComponent();
            // When Application.Current is null, the ?. operator leaves Owner null and the window
            // opens without an owner.
            Owner = System.Windows.Application.Current?.MainWindow;
            // The view model receives this window itself, along with a fixed Exclamation icon and
            // a Yes result value.
            _iosignalAllocationSetViewModel = new IOSignalAllocationModeViewModel(container, this, MessageBoxIcon.Exclamation, System.Windows.Forms.DialogResult.Yes, allocationType, allocationMode, cmpIdList);
            DataContext = _iosignalAllocationSetViewModel;
        }

        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ビューモデル作成前（初期化中）の選択変更は無視する
            if (_iosignalAllocationSetViewModel != null)
            {
                _iosignalAllocationSetViewModel.ComboSelcetChange();
            }
        }
    }
}
