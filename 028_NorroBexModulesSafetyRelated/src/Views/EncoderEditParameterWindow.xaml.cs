/*
 * Shows an editing window for one component, identified by id and unsafeAddress, whose logic lives
 * in a view model resolved from the Unity container. The constructor prepares that view model
 * before the XAML is built, and the two handlers either forward an edited value to it or filter
 * keystrokes.
 */
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// EncoderEditParameterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EncoderEditParameterWindow : Window, IEncoderEditParameterWindow
    {
        private readonly IEncoderEditParameterWindowViewModel _Viewmodel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="id">コンポーネントID</param>
        /// <param name="unsafeAddress">UnsafeAddress</param>
        public EncoderEditParameterWindow(IUnityContainer container, uint id, uint unsafeAddress)
        {
            _Viewmodel = container.Resolve<IEncoderEditParameterWindowViewModel>();
            // Initialize runs and DataContext is set before InitializeComponent, so bindings
            // created while the XAML loads already see an initialized view model.
            _Viewmodel.Initialize(id, unsafeAddress);
            DataContext = _Viewmodel;

            InitializeComponent();
        }

        /// <summary>
        /// Write値のテキストボックス入力後にViewModelの処理を呼ぶ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="exception">イベント情報</param>
        private void ChangedWriteValueBoxText(object sender, RoutedEventArgs exception)
        {
            _Viewmodel.ChangedWriteValueBoxText();
        }

        /// <summary>
        /// テキストボックス入力時に0～9以外文字入力があった場合は入力を無効にする
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="exception">イベント情報</param>
        private void InputtedValueBoxText(object sender, TextCompositionEventArgs exception)
        {
            string input = exception.Text;
            int temp;
            // Each typed chunk must parse as an int: "7" passes, while "a" or a lone "-" fails and
            // is marked handled, so it never reaches the box.
            if (!int.TryParse(input, out temp))
            {
                exception.Handled = true;
            }
        }
    }
}
