/*
 * Detail menu view code-behind; it only resolves its view model and sets it as the data context.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionDetailMenuView : UserControl, IFunctionDetailMenuView
    {
        public FunctionDetailMenuView(IUnityContainer container)
        {
            // Set before InitializeComponent so XAML bindings find it.
            DataContext =
                container.Resolve<IFunctionDetailMenuViewModel>();
            InitializeComponent();
        }
    }
}
