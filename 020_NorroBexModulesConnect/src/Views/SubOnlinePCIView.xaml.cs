/*
 * Code-behind for a user control; the constructor just loads the XAML-defined layout.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SubOnlinePCIView.xaml の相互作用ロジック
    /// </summary>
    public partial class SubOnlinePCIView : UserControl
    {
        public SubOnlinePCIView()
        {
            InitializeComponent();
        }
    }
}
