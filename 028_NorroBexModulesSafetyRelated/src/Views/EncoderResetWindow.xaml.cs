/*
 * Shows a reset window for one component whose behaviour sits entirely in a view model resolved
 * from the Unity container.
 */
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System.Windows;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// EncoderResetWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EncoderResetWindow : Window, IEncoderResetWindow
    {
        private readonly IEncoderResetWindowViewModel _Viewmodel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="id">コンポーネントID</param>
        /// <param name="unsafeAddress">UnsafeAddress</param>
        public EncoderResetWindow(IUnityContainer container, uint id, uint unsafeAddress)
        {
            _Viewmodel = container.Resolve<IEncoderResetWindowViewModel>();
            // The view model is initialized and made the DataContext before InitializeComponent,
            // so XAML bindings attach to a ready instance.
            _Viewmodel.Initialize(id, unsafeAddress);
            DataContext = _Viewmodel;
            
            InitializeComponent();
        }
    }
}
