/*
 * Plain code-behind: the constructor only calls InitializeComponent to build the XAML content.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SubOnlinePLCView.xaml の相互作用ロジック
    /// </summary>
    public partial class SubOnlinePLCView : UserControl
    {
        public SubOnlinePLCView()
        {
            InitializeComponent();
        }
    }
}
