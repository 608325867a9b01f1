/*
 * Hosts the detail-description popup content. It sets the view model as DataContext before
 * InitializeComponent, so bindings resolve against it from the start.
 */
namespace NorroBex.Modules.Tuning.Controls
{
    using System.Windows.Controls;

    using System.Windows;

    public partial class ucDetailDescriptionView : UserControl
    {
        public ucDetailDescriptionView(ucDetailDescriptionViewModel vm)
        {
            this.DataContext = vm;
            InitializeComponent();
        }
    }
}
