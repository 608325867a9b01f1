// Stand-in for ComponentOne C1.WPF.FlexGrid.CellFactory (C1.WPF.FlexGrid.4.dll): creates the
// element of each cell (a Border with grid lines and background, holding the cell's content),
// the editor of a cell, and disposes cells the grid drops.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    public class CellFactory
    {
        /// <summary>Creates the element shown for a cell range of a panel.</summary>
        public virtual FrameworkElement CreateCell(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            var bdr = CreateCellBorder(grid, cellType, rng);
            switch (cellType)
            {
                case CellType.Cell: CreateCellContent(grid, bdr, rng); break;
                case CellType.ColumnHeader: CreateColumnHeaderContent(grid, bdr, rng); break;
                case CellType.RowHeader: CreateRowHeaderContent(grid, bdr, rng); break;
                case CellType.TopLeft: CreateTopLeftContent(grid, bdr, rng); break;
            }
            if (cellType == CellType.ColumnHeader && grid.Columns[rng.Column].HeaderCellStyle != null)
                grid.Columns[rng.Column].HeaderCellStyle.Apply(bdr);
            return bdr;
        }

        /// <summary>The cell's Border: grid lines, and the background of its row, column or selection.</summary>
        public virtual Border CreateCellBorder(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            var bdr = new Border();
            bool cells = cellType == CellType.Cell;
            var lines = cells ? grid.GridLinesVisibility : GridLinesVisibility.All;
            bdr.BorderBrush = cells ? grid.GridLinesBrush : grid.HeaderGridLinesBrush;
            bdr.BorderThickness = new Thickness(0, 0, (lines & GridLinesVisibility.Vertical) != 0 ? 1 : 0, (lines & GridLinesVisibility.Horizontal) != 0 ? 1 : 0);
            var sel = grid.Selection;
            switch (cellType)
            {
                case CellType.Cell:
                    var row = grid.Rows[rng.Row];
                    var col = grid.Columns[rng.Column];
                    bool selected = sel.IsValid && sel.Intersects(rng);
                    bool cursor = sel.Row == rng.Row && sel.Column == rng.Column;
                    bdr.Background = cursor && grid.CursorBackground != null ? grid.CursorBackground
                                   : selected ? grid.SelectionBackground
                                   : row.Background ?? col.Background
                                   ?? (rng.Row % 2 == 1 && grid.AlternatingRowBackground != null ? grid.AlternatingRowBackground : grid.RowBackground);
                    break;
                case CellType.ColumnHeader:
                    var hc = grid.Columns[rng.Column];
                    bool colSel = sel.IsValid && rng.RightColumn >= sel.LeftColumn && rng.LeftColumn <= sel.RightColumn;
                    bdr.Background = colSel && grid.ColumnHeaderSelectedBackground != null ? grid.ColumnHeaderSelectedBackground
                                   : hc.HeaderBackground ?? grid.ColumnHeaderBackground;
                    break;
                case CellType.RowHeader:
                    bool rowSel = sel.IsValid && rng.BottomRow >= sel.TopRow && rng.TopRow <= sel.BottomRow;
                    bdr.Background = rowSel && grid.RowHeaderSelectedBackground != null ? grid.RowHeaderSelectedBackground : grid.RowHeaderBackground;
                    break;
                default:
                    bdr.Background = grid.TopLeftCellBackground;
                    break;
            }
            return bdr;
        }

        /// <summary>Fills a data cell: a TextBlock bound to the row's item, or showing the cell's value.</summary>
        public virtual void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var row = grid.Rows[rng.Row];
            var col = grid.Columns[rng.Column];
            var tb = new TextBlock
            {
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(3, 0, 3, 0),
                HorizontalAlignment = row.HorizontalAlignment ?? col.HorizontalAlignment ?? HorizontalAlignment.Left,
                TextWrapping = row.TextWrapping || col.TextWrapping ? TextWrapping.Wrap : TextWrapping.NoWrap
            };
            var fg = row.Foreground ?? col.Foreground ?? (grid.Selection.Row == rng.Row && grid.Selection.Column == rng.Column ? grid.CursorForeground : null);
            if (fg != null) tb.Foreground = fg;
            if (row.DataItem != null && col.Binding != null)
            {
                var b = col.Binding;
                tb.SetBinding(TextBlock.TextProperty, new Binding
                {
                    Path = b.Path,
                    Source = row.DataItem,
                    Mode = BindingMode.OneWay,
                    Converter = b.Converter ?? col.ValueConverter,
                    ConverterParameter = b.ConverterParameter,
                    StringFormat = !string.IsNullOrEmpty(b.StringFormat) ? b.StringFormat : string.IsNullOrEmpty(col.Format) ? null : "{0:" + col.Format + "}"
                });
            }
            else
            {
                tb.Text = grid.Cells.GetText(rng.Row, rng.Column);
            }
            bdr.Child = tb;
        }

        public virtual void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var col = grid.Columns[rng.Column];
            var row = grid.ColumnHeaders.Rows[rng.Row];
            var tb = new TextBlock
            {
                Text = grid.ColumnHeaders.GetText(rng.Row, rng.Column),
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = row.HeaderHorizontalAlignment ?? row.HorizontalAlignment ?? col.HeaderHorizontalAlignment ?? HorizontalAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(3, 0, 3, 0)
            };
            var fg = col.HeaderForeground ?? grid.ColumnHeaderForeground;
            if (fg != null) tb.Foreground = fg;
            if (col.HeaderFontSize.HasValue) tb.FontSize = col.HeaderFontSize.Value;
            bdr.Child = tb;
        }

        public virtual void CreateRowHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            var tb = new TextBlock { Text = grid.RowHeaders.GetText(rng.Row, rng.Column), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3, 0, 3, 0) };
            if (grid.RowHeaderForeground != null) tb.Foreground = grid.RowHeaderForeground;
            bdr.Child = tb;
        }

        public virtual void CreateTopLeftContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            bdr.Child = new TextBlock { Text = grid.TopLeftCells.GetText(rng.Row, rng.Column), VerticalAlignment = VerticalAlignment.Center };
        }

        /// <summary>The editor of a data cell: a Border holding a TextBox with the cell's value (a CheckBox for a bool).</summary>
        public virtual FrameworkElement CreateCellEditor(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            var bdr = new Border { Background = Brushes.White, BorderBrush = grid.GridLinesBrush, BorderThickness = new Thickness(0, 0, 1, 1) };
            object value = grid[rng.Row, rng.Column];
            if (value is bool)
                bdr.Child = new CheckBox { IsChecked = (bool)value, VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            else
                bdr.Child = new TextBox
                {
                    Text = grid.Cells.GetText(rng.Row, rng.Column),
                    BorderThickness = new Thickness(0),
                    VerticalContentAlignment = VerticalAlignment.Center,
                    HorizontalContentAlignment = grid.Columns[rng.Column].HorizontalAlignment ?? HorizontalAlignment.Left
                };
            return bdr;
        }

        /// <summary>Called when the grid drops a cell; releases the bindings of its content.</summary>
        public virtual void DisposeCell(C1FlexGrid grid, CellType cellType, FrameworkElement cell)
        {
            var bdr = cell as Border;
            if (bdr != null && bdr.Child != null) BindingOperations.ClearAllBindings(bdr.Child);
        }
    }
}
