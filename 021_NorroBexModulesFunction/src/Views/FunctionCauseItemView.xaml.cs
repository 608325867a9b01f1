/*
 * Cause item view code-behind: resolves its view model from the container and clears any list
 * selection as soon as it is made.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Views
{
    public partial class FunctionCauseItemView : UserControl, IFunctionCauseItemView
    {
        public FunctionCauseItemView(IUnityContainer container)
        {
            // バインドをセット
            DataContext =
                container.Resolve<IFunctionCauseItemViewModel>();
            InitializeComponent();
        }

        private void TreeViewItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
        }

        /// <summary>
        /// Setting -1 raises this event again, but the index is already -1 then, so it does not
        /// loop.
        /// </summary>
        private void ListFunctionMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 選択状態を解除する
            ListFunctionMenu.SelectedIndex = -1;
        }
    }
}
