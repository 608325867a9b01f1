/*
 * Code-behind for the tuning guide view with no logic beyond loading its XAML; its behavior comes
 * from the markup and the data context it receives.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Tuning.ViewModels;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;

namespace NorroBex.Modules.Tuning.Views
{
    /// <summary>
    /// Interaction logic for TuningGuideView.xaml
    /// </summary>
    public partial class TuningGuideView : UserControl
    {

        public TuningGuideView()
        {
            InitializeComponent();
        }
    }
}
