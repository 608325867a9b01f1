/*
 * Classic item view code-behind: it binds to a view model taken from the container and keeps its
 * list box unselected.
 */
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionClassicItemView : UserControl, IFunctionClassicItemView
    {
        public FunctionClassicItemView(IUnityContainer container)
        {
            // バインドをセット
            DataContext = container.Resolve<IFunctionClassicItemViewModel>();
            InitializeComponent();
        }

        /// <summary>
        /// Each pick is cleared at once, so no item stays highlighted.
        /// </summary>
        private void lbxFunctionMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 選択状態を解除する
            lbxFunctionMenu.SelectedIndex = -1;
        }
    }
}
