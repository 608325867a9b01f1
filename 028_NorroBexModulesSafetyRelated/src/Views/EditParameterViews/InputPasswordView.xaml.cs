/*
 * Password-entry window. The constructor takes the window title from the module's resource table,
 * and a text-input handler limits typed characters to digits.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// InputPasswordView.xaml の相互作用ロジック
    /// </summary>
    public partial class InputPasswordView : Window, IInputPasswordView
    {
        /// <summary>
        /// リソース情報サービス
        /// </summary>
        private readonly IResourceService _ResourceService;

        /// <summary>
        /// InputPasswordWindowSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public InputPasswordView(IUnityContainer container)
        {
            _ResourceService = container.Resolve<IResourceService>();

            Title = _ResourceService.GetResourceString("NorroBex.Modules.SafetyRelated.Properties.Resources", "TITLE_OF_INPUT_PASSWORD");
            InitializeComponent();
        }

        /// <summary>
        /// Marks the input handled, which drops it, whenever e.Text does not parse as an int: "7"
        /// passes and "a" is blocked. Only the text of this one event is checked, so a composed
        /// string such as "-5" would still pass.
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
