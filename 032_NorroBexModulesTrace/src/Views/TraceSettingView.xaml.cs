/*
 * Modal trace setting window that binds to the given view model, hands it this window and the
 * uiTriALv and uiTriBLv controls, and lets it refuse closing.
 */
using System.ComponentModel;
using System.Windows;
using NorroBex.Modules.Trace.ViewModels;

namespace NorroBex.Modules.Trace.Views
{
    /// <summary>
    /// トレース設定画面
    /// </summary>
    public partial class TraceSettingView : Window
    {
        private readonly TraceSettingViewModel _vm;

        public TraceSettingView(TraceSettingViewModel viewModel)
        {
            InitializeComponent();
            _vm = viewModel;
            DataContext = viewModel;
            viewModel.SetTriLvCtrl(this, uiTriALv, uiTriBLv);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // 編集中の設定がある場合は確認する
            e.Cancel = !_vm.CanClose();
            // Cancel is set before the base call, so Closing handlers raised by it already see the
            // decision.
            base.OnClosing(e);
        }
    }
}
