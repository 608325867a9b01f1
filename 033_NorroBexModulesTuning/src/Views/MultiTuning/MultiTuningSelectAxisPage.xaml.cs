/*
 * WPF user control that loads its XAML, then gives its SelectAxisGrid a custom cell factory.
 */
using C1.WPF;
using C1.WPF.FlexGrid;
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Views.MultiTuning
{
    public partial class MultiTuningSelectAxisPage : UserControl  
    {
        public MultiTuningSelectAxisPage()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which sets SelectAxisGrid from the XAML.
            InitDataGrid();
        }

 
        private void InitDataGrid()
        {
            SelectAxisGridCellFactory cellFactory = new SelectAxisGridCellFactory();
            SelectAxisGrid.CellFactory = cellFactory;

        }
    }
}
