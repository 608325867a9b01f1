/*
 * Reset window for one component. The view model is resolved and given the component ID before it
 * becomes the data context and before the XAML is loaded, so bindings never see it without an ID.
 */
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// ResetWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ResetWindow : Window, IResetWindow
    {
        // MVVMのViewModel
        readonly private IResetWindowViewModel _Viewmodel;

        /// <summary>
        /// ResetWindowSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="id">コンポーネントID</param>
        public ResetWindow(IUnityContainer container, uint id)
        {
            _Viewmodel = container.Resolve<IResetWindowViewModel>();
            _Viewmodel.ComponentId = id;
            DataContext = _Viewmodel;
            InitializeComponent();
        }
    }
}
