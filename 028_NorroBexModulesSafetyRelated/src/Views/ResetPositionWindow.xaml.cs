/*
 * Reset-position window tied to one component. The constructor resolves its view model, stores the
 * given component ID in it, and only then sets it as the data context and loads the XAML, so
 * bindings start with the ID already in place.
 */
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// ResetPositionWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ResetPositionWindow : Window, IResetPositionWindow
    {
        // MVVMのViewModel
        readonly private IResetPositionWindowViewModel _Viewmodel;

        /// <summary>
        /// ResetPositionWindowSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="id">コンポーネントID</param>
        public ResetPositionWindow(IUnityContainer container, uint id)
        {
            _Viewmodel = container.Resolve<IResetPositionWindowViewModel>();
            _Viewmodel.ComponentId = id;
            DataContext = _Viewmodel;
            InitializeComponent();
        }
    }
}
