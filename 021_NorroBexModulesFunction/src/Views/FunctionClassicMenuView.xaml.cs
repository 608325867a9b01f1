/*
 * Classic menu view code-behind; the container provides its view model, which becomes the data
 * context before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionClassicMenuView : UserControl, IFunctionClassicMenuView
    {
        public FunctionClassicMenuView(IUnityContainer container)
        {
            // バインドをセット
            DataContext = container.Resolve<IFunctionClassicMenuViewModel>();
            InitializeComponent();
        }
    }
}
