/*
 * Lets the user set a password through a view model resolved from the Unity container and
 * initialized with the component id, unsafeAddress and safeMode byte. Password edits are forwarded
 * to the view model, and keystrokes that do not parse as an int are blocked before they reach the
 * box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;
namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// EncoderSetPasswordWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EncoderSetPasswordWindow : Window, IEncoderSetPasswordWindow
    {
        private readonly IEncoderSetPasswordWindowViewModel _Viewmodel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="id">コンポーネントID</param>
        /// <param name="unsafeAddress">UnsafeAddress</param>
        /// <param name="safeMode">セーフモードか否か</param>
        public EncoderSetPasswordWindow(IUnityContainer container, uint id, uint unsafeAddress, byte safeMode)
        {
            _Viewmodel = container.Resolve<IEncoderSetPasswordWindowViewModel>();
            // safeMode is only passed through here, and the view model decides what it means. The
            // view model is initialized before it becomes the DataContext, so bindings built by
            // InitializeComponent see its state.
            _Viewmodel.Initialize(id, unsafeAddress, safeMode);
            DataContext = _Viewmodel;

            InitializeComponent();
        }

        /// <summary>
        /// パスワード入力後にViewModelの処理を呼ぶ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="exception">イベント情報</param>
        private void ChangedPasswordBoxText(object sender, RoutedEventArgs exception)
        {
            _Viewmodel.ChangedPasswordBoxText();
        }

        /// <summary>
        /// テキストボックス入力時に0～9以外文字入力があった場合は入力を無効にする
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="exception">イベント情報</param>
        private void InputtedPasswordBoxPreviewText(object sender, TextCompositionEventArgs exception)
        {
            string input = exception.Text;
            int temp;
            // A chunk such as "3" passes, while "#" fails TryParse and is swallowed.
            if (!int.TryParse(input, out temp))
            {
                exception.Handled = true;
            }
        }
    }
}
