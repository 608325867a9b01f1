/*
 * Cause menu view code-behind that only resolves its view model from the container and sets it as
 * the data context.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionCauseMenuView : UserControl, IFunctionCauseMenuView
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FunctionCauseMenuView(IUnityContainer container)
        {
            // バインドをセット
            DataContext =
                container.Resolve<IFunctionCauseMenuViewModel>();
            // DataContext is already set, so bindings resolve on load.
            InitializeComponent();
        }
    }
}
