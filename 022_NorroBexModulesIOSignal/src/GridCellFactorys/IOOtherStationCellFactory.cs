using C1.WPF.FlexGrid;
using NorroBex.Modules.IOSignal.DataItem;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace NorroBex.Modules.IOSignal.GridCellFactorys
{
    class IOOtherStationCellFactory : CellFactory
    {
        private IUnityContainer _container;
        public IOOtherStationCellFactory(IUnityContainer container)
        {
            _container = container;
        }
        /// <summary>
        /// Every cell in this grid gets an IOOtherStationCell bound to the whole row item through
        /// the column's path.
        /// </summary>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // The row that we will bind to. Here we want to bind the child to the whole  
            // collection not to a specific item hence,we will get bind to the DataItem of rng.Row
            Row r = grid.Rows[rng.Row];
            // The column that we will bind to
            Column c = grid.Columns[rng.Column];
            Binding b = new Binding(c.Binding.Path.Path);
            // The UserControl that will be our child. 
            IOOtherStationCell child = new IOOtherStationCell();
            bdr.Child = child;
            bdr.Padding = new Thickness(0);
            b.Source = r.DataItem;
            child.SetBinding(IOOtherStationCell.ValueProperty, b);
        }
    }
}
