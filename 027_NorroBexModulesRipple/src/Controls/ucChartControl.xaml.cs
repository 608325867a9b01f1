/*
 * Code-behind for a chart user control; it only builds the control from its XAML.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ucChartControl.xaml の相互作用ロジック
    /// </summary>
    public partial class ucChartControl : UserControl
    {
        public ucChartControl()
        {
            InitializeComponent();
        }
    }
}
