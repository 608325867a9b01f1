/*
 * Per-component password dialog. The constructor resolves the view model and hands it the
 * component ID before making it the data context and loading the XAML. A text-input handler admits
 * only input that parses as an int, and on closing the view model's OK flag becomes the dialog
 * result.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// InputPasswordWindowSimpleView.xaml の相互作用ロジック
    /// </summary>
    public partial class InputPasswordWindow : Window, IInputPasswordWindow
    {
        // MVVMのViewModel
        readonly private IInputPasswordWindowViewModel _Viewmodel;
 
        /// <summary>
        /// InputPasswordWindowSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        /// <param name="id">コンポーネントID</param>
        public InputPasswordWindow(IUnityContainer container, uint id)
        {
            _Viewmodel = container.Resolve<IInputPasswordWindowViewModel>();
            // The ID is set before DataContext and InitializeComponent, so bindings created by the
            // XAML see it from the start.
            _Viewmodel.ComponentId = id;
            DataContext = _Viewmodel;
            InitializeComponent();
        }

        private void InputTextPasswordBox(object sender, TextCompositionEventArgs e)
        {
            string text = e.Text;
            int tmpVal = 0;
            if (!int.TryParse(text, out tmpVal))
            {
                e.Handled = true;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Applies on every close path; the window must be shown with ShowDialog for this
            // assignment to be allowed.
            DialogResult = _Viewmodel.GetOKFlag();
        }
    }
}
