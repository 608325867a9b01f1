/*
 * Modal dialog whose outcome lives in its view model. The constructor resolves the view model and
 * sets it as the data context before loading the XAML. When the window closes, the view model's
 * DialogResult is copied onto the window, so ShowDialog returns it.
 */
using System.ComponentModel;
using System.Windows;

using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// 保存先フォルダ取得画面
    /// </summary>
    public partial class ConfirmationSaveContainerFileView : Window, IConfirmationSaveContainerFileView
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        readonly private IConfirmationSaveContainerFileViewModel _Viewmodel;

        /// <summary>
        /// ConfirmationSaveContainerFileView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public ConfirmationSaveContainerFileView(IUnityContainer container)
        {
            _Viewmodel = container.Resolve<IConfirmationSaveContainerFileViewModel>();
            DataContext = _Viewmodel;
            
            InitializeComponent();
        }

        /// <summary>
        /// 終了時にイベントを戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close path, including the title-bar close button, so the view model's
            // value is what the caller gets; the window must be shown with ShowDialog.
            DialogResult = _Viewmodel.DialogResult;
        }
    }
}
