/*
 * Code-behind that sets the injected view model as the data context before loading the XAML, so
 * the markup's bindings resolve against it from the start; it holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Events;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// Interaction logic for ucAutoAdjustDetail.xaml
    /// </summary>
    public partial class ucAutoAdjustDetail : UserControl
    {
        public ucAutoAdjustDetail(ucAutoAdjustDetailViewModel vm)
        {
            DataContext = vm;
            InitializeComponent();
        }
    }
}
