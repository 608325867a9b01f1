/*
 * Code-behind for a user control whose only work is loading its XAML layout in the constructor.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SubOnlineRemotePCIView.xaml の相互作用ロジック
    /// </summary>
    public partial class SubOnlineRemotePCIView : UserControl
    {
        public SubOnlineRemotePCIView()
        {
            InitializeComponent();
        }
    }
}
