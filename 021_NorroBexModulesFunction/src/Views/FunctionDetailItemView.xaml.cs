/*
 * Detail item view code-behind that binds to a view model resolved from the container and clears
 * its list selection right away.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionDetailItemView : UserControl, IFunctionDetailItemView
    {
        public FunctionDetailItemView(IUnityContainer container)
        {
            // バインドをセット
            DataContext =
                container.Resolve<IFunctionDetailItemViewModel>();
            InitializeComponent();
        }

        /// <summary>
        /// Clearing here means the same item can be picked again and still raise this event.
        /// </summary>
        private void lbxFuncDetailMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 選択状態を解除する
            lbxFuncDetailMenu.SelectedIndex = -1;
        }
    }
}
