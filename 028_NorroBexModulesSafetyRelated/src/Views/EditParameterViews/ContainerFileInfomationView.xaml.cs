/*
 * Informational dialog bound to its view model. The constructor resolves the view model and sets
 * it as the data context before InitializeComponent, so bindings created by the XAML find it at
 * once.
 */
using System.Windows;
using Microsoft.Practices.Unity;

using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// 保存先フォルダ取得画面
    /// </summary>
    public partial class ContainerFileInfomationView : Window, IContainerFileInfomationView
    {
        // ViewModel
        readonly private IContainerFileInfomationViewModel _Viewmodel;
 
        /// <summary>
        /// ContainerFileInfomationView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public ContainerFileInfomationView(IUnityContainer container)
        {
            _Viewmodel = container.Resolve<IContainerFileInfomationViewModel>();
            DataContext = _Viewmodel;
            
            InitializeComponent();
        }

        /// <summary>
        /// OKButtonが押された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKBtnClick(object sender, RoutedEventArgs e)
        {
            // OK closes without setting DialogResult, so ShowDialog returns false for this window.
            Close();
        }
    }
}
