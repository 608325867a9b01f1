/*
 * WPF user control that takes its view model, sets it as the data context, then hands the view
 * model a reference back to itself.
 */
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    /// <summary>
    /// Interaction logic for ucAutoAdjustMove.xaml
    /// </summary>
    public partial class ucAutoAdjustMove : UserControl
    {
        public ucAutoAdjustMove(ViewModels.MultiTuning.ucAutoAdjustMoveViewModel vm)
        {
            // Set before InitializeComponent so the XAML bindings find the view model as soon as
            // they are created.
            DataContext = vm;
            InitializeComponent();
            vm.ParentView = this;
        }
    }
}
