/*
 * Attached behavior for a C1FlexGrid that, once the grid has loaded, hands the grid's DataContext
 * view model to its cell factory and shows or hides two columns based on flags of that view model.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.Tuning.Views.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;
using System;
using System.Windows;
using System.Windows.Interactivity;

namespace NorroBex.Modules.Tuning.Behaviors
{
    internal class AxisSettingFlexGridBehavior : Behavior<C1FlexGrid>
    {

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += Loaded;

        }
        /// <summary>
        /// Runs on each Loaded event, so the view model and column visibility are read again every
        /// time the grid loads. If the cell factory or the DataContext is of another type, that
        /// step is skipped, and any exception is swallowed so the grid keeps its current columns.
        /// </summary>
        private void Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                AxisSettingGridGridCellFactory cellFactory = this.AssociatedObject.CellFactory as AxisSettingGridGridCellFactory;
                if (cellFactory != null)
                {
                    cellFactory.VM = this.AssociatedObject.DataContext as MultiTuningSettingPageViewModel;
                }

                var dataContext = this.AssociatedObject.DataContext as MultiTuningSettingPageViewModel;
                if (dataContext != null) 
                {
                    this.AssociatedObject.Columns[3].Visible = dataContext.CanIndividuallySetting;
                    this.AssociatedObject.Columns[5].Visible = dataContext.CanDirectiveInput;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
