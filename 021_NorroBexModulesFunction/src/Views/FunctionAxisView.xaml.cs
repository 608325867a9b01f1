/*
 * Code-behind for the axis view: the container supplies its view model, which becomes the data
 * context before the XAML loads.
 */
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionAxisView : UserControl, IFunctionAxisView
    {
        public FunctionAxisView(IUnityContainer container)
        {
            DataContext = container.Resolve<IFunctionAxisViewModel>();
            InitializeComponent();
        }
    }
}
