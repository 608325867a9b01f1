/*
 * Builds the content of each cell in the IO signal FlexGrid. Each control's value property is
 * bound to the row's DataItem along the column's binding path, so the control receives that
 * column's CellInfo. In the forced-output column, a row whose status cell has ForceOut 1 gets an
 * IOSignalHeaderHILo selector preset from its Hi or Lo text, and other cells get an IOSignalCell.
 * Header cells on the Hi/Lo row, between the last data row's connector indexes, also get
 * selectors; all other headers use the default content.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.IOSignal.DataItem;
using System;
using System.Linq;
using Microsoft.Practices.Unity;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

namespace NorroBex.Modules.IOSignal.GridCellFactorys
{
    class IOSignalCellFactory : CellFactory
    {
        /// <summary>
        /// The container is kept only to pass to the Hi/Lo controls, which build their view models
        /// with it.
        /// </summary>
        private IUnityContainer _container;
        public IOSignalCellFactory(IUnityContainer container)
        {
            _container = container;
        }
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // The row that we will bind to. Here we want to bind the child to the whole  
            // collection not to a specific item hence,we will get bind to the DataItem of rng.Row
            Row r = grid.Rows[rng.Row];
            // The column that we will bind to
            Column c = grid.Columns[rng.Column];
            // The binding path comes from the column, but the binding source is the whole row
            // item, not the cell.
            Binding b = new Binding(c.Binding.Path.Path);
            // The UserControl that will be our child. 
            if (c.ColumnName.Equals(IOGridData.ForcedOutputColumnName))
            {
                IOGridData rowData = r.DataItem as IOGridData;
                if (null != rowData)
                {
                    // The status cell for the forced-output column is taken at the previous column
                    // index. The cast throws InvalidCastException if that cell is not a
                    // CellConnectorStatusInfo. A row that is not an IOGridData leaves the border
                    // without a child.
                    CellConnectorStatusInfo ccsi = (CellConnectorStatusInfo)rowData.IOdataItem[rng.Column - 1];
                    if (1 == ccsi.ForceOut)
                    {
                        IOSignalHeaderHILo headerCell = new IOSignalHeaderHILo(_container, rowData);
                        string value = rowData.IOdataItem[rng.Column - 1].DispValue;
                        // "Hi" is checked first, so text that holds both marks picks Hi. Text that
                        // holds neither leaves both buttons unchecked.
                        if (value.Contains("Hi"))
                        {
                            headerCell.ViewModel.HiButtonIsChecked = true;
                        }
                        else if (value.Contains("Lo"))
                        {
                            headerCell.ViewModel.LoButtonIsChecked = true;
                        }
                        bdr.Child = headerCell;
                        bdr.Padding = new Thickness(0);
                        b.Source = r.DataItem;
                        headerCell.SetBinding(IOSignalHeaderHILo.ValueProperty, b);
                    }
                    else
                    {
                        IOSignalCell cell = new IOSignalCell();
                        bdr.Child = cell;
                        bdr.Padding = new Thickness(0);
                        b.Source = r.DataItem;
                        cell.SetBinding(IOSignalCell.ValueProperty, b);
                    }
                }
            }
            else
            {
                IOSignalCell cell = new IOSignalCell();
                bdr.Child = cell;
                bdr.Padding = new Thickness(0);
                b.Source = r.DataItem;
                cell.SetBinding(IOSignalCell.ValueProperty, b);
            }
        }

        public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            bool isCreate = false;
            // Only the header row with the ID_ROW_HILO index gets selectors, and only when the
            // grid has rows, because the last row supplies the data.
            if (rng.Row == (int)IOSignalNewRowType.ID_ROW_HILO && grid.Rows.Count > 0)
            {
                Row r = grid.Rows[grid.Rows.Count - 1];
                IOGridDataRev0 rowData = r.DataItem as IOGridDataRev0;
                // The connector start and end indexes are inclusive. Here the cell index equals
                // the grid column index, unlike in the forced-output case.
                if (rowData != null && (rng.Column >= rowData.connectorStartIndex && rng.Column <= rowData.connectorEndIndex))
                {
                    Column c = grid.Columns[rng.Column];
                    Binding b = new Binding(c.Binding.Path.Path);
                    IOSignalHeaderHILo headerCell = new IOSignalHeaderHILo(_container, rowData);
                    string value = rowData.IOdataItem[rng.Column].DispValue;
                    if (value.Contains("Hi"))
                    {
                        headerCell.ViewModel.HiButtonIsChecked = true;
                    }
                    else if (value.Contains("Lo"))
                    {
                        headerCell.ViewModel.LoButtonIsChecked = true;
                    }
                    bdr.Child = headerCell;
                    bdr.Padding = new Thickness(0);
                    b.Source = r.DataItem;
                    headerCell.SetBinding(IOSignalHeaderHILo.ValueProperty, b);
                    isCreate = true;
                }
            }
            // Every header not replaced above falls back to the default rendering.
            if (!isCreate)
            {
                base.CreateColumnHeaderContent(grid, bdr, rng);
            }
        }
    }
}
