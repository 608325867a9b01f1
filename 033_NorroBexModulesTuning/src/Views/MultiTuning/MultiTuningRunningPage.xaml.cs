/*
 * Code-behind for the running page with no logic of its own; it only loads its XAML, so its
 * content and bindings come from the markup.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// Interaction logic for MultiTuningRunningPage.xaml
    /// </summary>
    public partial class MultiTuningRunningPage : UserControl
    {
        public MultiTuningRunningPage()
        {
            InitializeComponent();
        }
    }
}
