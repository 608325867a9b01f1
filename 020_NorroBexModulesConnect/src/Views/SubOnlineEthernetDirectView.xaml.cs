/*
 * Code-behind whose constructor does nothing beyond loading the user control's XAML-defined
 * content through InitializeComponent.
 */
namespace NorroBex.Modules.Connect.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// SubOnlineEthernetDirectView.xaml の相互作用ロジック
    /// </summary>
    public partial class SubOnlineEthernetDirectView : UserControl
    {
        public SubOnlineEthernetDirectView()
        {
            InitializeComponent();
        }
    }
}
