/*
 * Attached behavior for the axis-selection C1FlexGrid. On Loaded it gives the grid's cell factory
 * the page view model. On BeginningEdit it blocks editing of the column at index 2 unless the
 * column-3 cell of the same row parses as true.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.Tuning.Views.MultiTuning;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;
using System;
using System.Windows;
using System.Windows.Interactivity;

namespace NorroBex.Modules.Tuning.Behaviors
{
    internal class SelectAxisFlexGridBehavior : Behavior<C1FlexGrid>
    {

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += Loaded;
            this.AssociatedObject.BeginningEdit += BeginningEdit;

        }
        private void Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                SelectAxisGridCellFactory cellFactory = this.AssociatedObject.CellFactory as SelectAxisGridCellFactory;
                if (cellFactory != null)
                {
                    cellFactory.VM = this.AssociatedObject.DataContext as MultiTuningSelectAxisPageViewModel;
                }
            }
            catch (Exception)
            {
            }
        }
        protected void BeginningEdit(object sender, CellEditEventArgs e)
        {

            try
            {
                // Walks up the parent chain grid → StackPanel → Grid → MultiTuningSelectAxisPage.
                // If any link is of another type, page is null, the next line throws into the
                // empty catch, and the edit goes ahead.
                var page = ((this.AssociatedObject.Parent as System.Windows.Controls.StackPanel)
                            ?.Parent as System.Windows.Controls.Grid)
                            ?.Parent as MultiTuningSelectAxisPage;

                var spindleValue = page.SelectAxisGrid[e.Row, 3];
                // bool.Parse accepts only "True" or "False" in any case. Any other value throws,
                // e.Cancel stays false, and the cell can be edited.
                var isSpindle = bool.Parse(spindleValue.ToString());

                if (e.Column == 2 && !isSpindle)   // 実軸選択以外の場合はセルの編集を抑止
                {
                    e.Cancel = true;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
