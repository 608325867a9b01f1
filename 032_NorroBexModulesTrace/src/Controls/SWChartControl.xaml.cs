/*
 * WPF user control loaded from markup; clicking uiPopBtnClose sets the uiBtnCursor toggle back to
 * unchecked.
 */
using C1.WPF.C1Chart;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.Trace.Controls
{
    public partial class SWChartControl : UserControl
    {
        public SWChartControl()
        {
            // Creates the markup elements, including uiBtnCursor, which the click handler uses.
            InitializeComponent();

        }

        private void uiPopBtnClose_Click(object sender, RoutedEventArgs e)
        {
            uiBtnCursor.IsChecked = false;
        }
    }
}
