/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SubOnlineCMView.xaml の相互作用ロジック
    /// </summary>
    public partial class SubOnlineCMView : UserControl
    {
        public SubOnlineCMView()
        {
            InitializeComponent();
        }
    }
}
