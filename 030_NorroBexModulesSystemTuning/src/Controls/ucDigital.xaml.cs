/*
 * Code-behind for a user control defined in XAML; its constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// ucDigital.xaml の相互作用ロジック
    /// </summary>
    public partial class ucDigital : UserControl
    {
        public ucDigital()
        {
            InitializeComponent();
        }
    }
}
