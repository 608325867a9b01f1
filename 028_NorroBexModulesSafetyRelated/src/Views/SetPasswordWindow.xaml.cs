/*
 * Per-component password-setting window. The constructor resolves the view model, gives it the
 * component ID, makes it the data context and loads the XAML. A text-input handler lets through
 * only input that parses as an int.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// SetPasswordWindowSimpleView.xaml の相互作用ロジック
    /// </summary>
    public partial class SetPasswordWindow : Window, ISetPasswordWindow
    {
        // MVVMのViewModel
        readonly private ISetPasswordWindowViewModel _Viewmodel;
 
        /// <summary>
        /// SetPasswordWindowSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="id">コンポーネントID</param>
        public SetPasswordWindow(IUnityContainer container, uint id)
        {
            _Viewmodel = container.Resolve<ISetPasswordWindowViewModel>();
            _Viewmodel.ComponentId = id;
            DataContext = _Viewmodel;
            InitializeComponent();
        }

        /// <summary>
        /// A keystroke such as "x" fails to parse and is marked handled, so it is dropped; a digit
        /// such as "3" parses and is passed on.
        /// </summary>
        private void InputTextPasswordBox(object sender, TextCompositionEventArgs e)
        {
            string text = e.Text;
            int tmpVal = 0;
            if (!int.TryParse(text, out tmpVal))
            {
                e.Handled = true;
            }
        }
    }

}
