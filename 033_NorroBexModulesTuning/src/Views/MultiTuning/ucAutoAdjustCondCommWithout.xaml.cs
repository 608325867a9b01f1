/*
 * Sets the given view model as the data context before loading the XAML, so bindings resolve
 * against it at once, then gives the view model this control as its ParentView.
 */
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Events;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    public partial class ucAutoAdjustCondCommWithout : UserControl
    {
        public ucAutoAdjustCondCommWithout(ucAutoAdjustCondCommWithoutViewModel vm)
        {
            DataContext = vm;

            InitializeComponent();

            vm.ParentView = this;
        }
    }
}
