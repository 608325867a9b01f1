// Stand-in for ComponentOne C1.WPF.FlexGrid.GridPanel (C1.WPF.FlexGrid.4.dll): one panel of the
// grid (cells, column headers, row headers or top-left). It holds the values of its header
// cells, creates a cell element per (merged) range through the grid's CellFactory and lays the
// cells out by row heights and column widths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    public class GridPanel : Panel
    {
        readonly C1FlexGrid _grid;
        readonly List<KeyValuePair<CellRange, FrameworkElement>> _cells = new List<KeyValuePair<CellRange, FrameworkElement>>();
        FrameworkElement _editor;
        CellRange _editRange;
        bool _dirty = true;
        double[] _x = { 0 }, _y = { 0 };
        int _resizing = -1;

        internal GridPanel(C1FlexGrid grid, CellType cellType, RowCollection rows, ColumnCollection cols)
        {
            _grid = grid;
            CellType = cellType;
            Rows = rows;
            Columns = cols;
            Background = Brushes.Transparent;
            ClipToBounds = true;
        }

        public C1FlexGrid Grid { get { return _grid; } }
        public CellType CellType { get; }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }

        /// <summary>Value of a cell of this panel; a column header without its own value shows the column's Header.</summary>
        public object this[int row, int col]
        {
            get
            {
                var v = Rows[row].GetValue(Columns[col]);
                if (v == null && CellType == CellType.ColumnHeader) v = Columns[col].Header ?? Columns[col].ColumnName;
                return v;
            }
            set
            {
                Rows[row].SetValue(Columns[col], value);
                Refresh(new CellRange(row, col), new CellRange(row, col));
            }
        }

        public object this[int row, string colName]
        {
            get { return this[row, Columns[colName].Index]; }
            set { this[row, Columns[colName].Index] = value; }
        }

        /// <summary>The text a cell shows: its value through the column's converter and format.</summary>
        public string GetText(int row, int col)
        {
            object v = this[row, col];
            if (CellType == CellType.Cell)
            {
                var column = Columns[col];
                var b = column.Binding;
                var conv = b != null && b.Converter != null ? b.Converter : column.ValueConverter;
                if (conv != null) v = conv.Convert(v, typeof(string), b != null ? b.ConverterParameter : null, CultureInfo.CurrentCulture);
                string fmt = b != null && !string.IsNullOrEmpty(b.StringFormat) ? b.StringFormat : column.Format;
                if (!string.IsNullOrEmpty(fmt) && v is IFormattable)
                    return fmt.Contains("{") ? string.Format(fmt, v) : ((IFormattable)v).ToString(fmt, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(v, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        internal bool Merges
        {
            get
            {
                var m = _grid.AllowMerging;
                switch (CellType)
                {
                    case CellType.Cell: return (m & AllowMerging.Cells) != 0;
                    case CellType.ColumnHeader: return (m & AllowMerging.ColumnHeaders) != 0;
                    case CellType.RowHeader: return (m & AllowMerging.RowHeaders) != 0;
                    default: return (m & AllowMerging.AllHeaders) == AllowMerging.AllHeaders;
                }
            }
        }

        /// <summary>The range the cell at (row, col) is merged into.</summary>
        public CellRange GetMergedRange(int row, int col)
        {
            var rng = new CellRange(row, col);
            if (!Merges || _grid.MergeManager == null) return rng;
            var m = _grid.MergeManager.GetMergedRange(_grid, CellType, rng);
            return new CellRange(Clamp(m.TopRow, Rows.Count), Clamp(m.LeftColumn, Columns.Count), Clamp(m.BottomRow, Rows.Count), Clamp(m.RightColumn, Columns.Count));
        }

        static int Clamp(int i, int count) { return Math.Max(0, Math.Min(i, count - 1)); }

        /// <summary>The element now shown for a cell, or null.</summary>
        public FrameworkElement GetCellElement(CellRange rng)
        {
            return _cells.Where(kv => kv.Key.Contains(rng.Row, rng.Column)).Select(kv => kv.Value).FirstOrDefault();
        }

        internal void InvalidateCells()
        {
            _dirty = true;
            InvalidateMeasure();
        }

        /// <summary>Creates again the cells that meet either range.</summary>
        internal void Refresh(CellRange a, CellRange b)
        {
            if (_dirty) return;
            for (int i = 0; i < _cells.Count; i++)
            {
                var rng = _cells[i].Key;
                if (!(a.IsValid && rng.Intersects(a)) && !(b.IsValid && rng.Intersects(b))) continue;
                var old = _cells[i].Value;
                int at = InternalChildren.IndexOf(old);
                _grid.CellFactory.DisposeCell(_grid, CellType, old);
                var cell = _grid.CellFactory.CreateCell(_grid, CellType, rng);
                _cells[i] = new KeyValuePair<CellRange, FrameworkElement>(rng, cell);
                if (at >= 0) InternalChildren.RemoveAt(at);
                InternalChildren.Insert(at >= 0 ? at : InternalChildren.Count, cell);
            }
            InvalidateMeasure();
        }

        /// <summary>
        /// Builds an element for every visible row and column of the panel in one pass, whatever
        /// part of it is scrolled into view; C1FlexGrid itself virtualizes its panels and creates
        /// elements only for the cells in the visible area.
        /// </summary>
        void CreateCells()
        {
            foreach (var kv in _cells) _grid.CellFactory.DisposeCell(_grid, CellType, kv.Value);
            _cells.Clear();
            InternalChildren.Clear();
            int nr = Rows.Count, nc = Columns.Count;
            var covered = new bool[nr, nc];
            for (int r = 0; r < nr; r++)
            {
                if (!Rows[r].Visible) continue;
                for (int c = 0; c < nc; c++)
                {
                    if (covered[r, c] || !Columns[c].Visible) continue;
                    var rng = GetMergedRange(r, c);
                    for (int i = rng.TopRow; i <= rng.BottomRow; i++)
                        for (int j = rng.LeftColumn; j <= rng.RightColumn; j++) covered[i, j] = true;
                    var cell = _grid.CellFactory.CreateCell(_grid, CellType, rng);
                    if (cell == null) continue;
                    _cells.Add(new KeyValuePair<CellRange, FrameworkElement>(rng, cell));
                    InternalChildren.Add(cell);
                }
            }
            if (_editor != null) InternalChildren.Add(_editor);
            _dirty = false;
        }

        internal void ShowEditor(FrameworkElement editor, CellRange rng)
        {
            _editor = editor;
            _editRange = rng;
            Panel.SetZIndex(editor, 1);
            InternalChildren.Add(editor);
        }

        internal void HideEditor(FrameworkElement editor)
        {
            InternalChildren.Remove(editor);
            _editor = null;
        }

        #region Layout

        void ComputeSizes()
        {
            int nc = Columns.Count, nr = Rows.Count;
            _x = new double[nc + 1];
            _y = new double[nr + 1];
            double fixedW = 0, stars = 0;
            foreach (var col in Columns)
            {
                if (!col.Visible) continue;
                if (col.Width.IsStar) stars += col.Width.Value;
                else fixedW += col.Width.IsAbsolute ? col.Width.Value : Columns.DefaultSize;
            }
            double rest = CellType == CellType.Cell || CellType == CellType.ColumnHeader
                ? Math.Max(0, _grid.ViewportWidth - (_grid.RowHeaders.Visibility == Visibility.Visible ? _grid.RowHeaders.DesiredSize.Width : 0) - fixedW) : 0;
            for (int c = 0; c < nc; c++)
            {
                var col = Columns[c];
                double w = !col.Visible ? 0 : col.Width.IsAbsolute ? col.Width.Value
                         : col.Width.IsStar ? Math.Max(col.MinWidth, stars > 0 ? rest * col.Width.Value / stars : 0) : Columns.DefaultSize;
                w = Math.Min(Math.Max(w, col.MinWidth), col.MaxWidth);
                col.ActualWidth = w;
                _x[c + 1] = _x[c] + w;
            }
            for (int r = 0; r < nr; r++)
                _y[r + 1] = _y[r] + (Rows[r].Visible ? Rows[r].ActualHeight : 0);
        }

        Rect RangeRect(CellRange rng)
        {
            if (!rng.IsValid || rng.BottomRow >= Rows.Count || rng.RightColumn >= Columns.Count || _y.Length != Rows.Count + 1 || _x.Length != Columns.Count + 1) return Rect.Empty;
            return new Rect(_x[rng.LeftColumn], _y[rng.TopRow], _x[rng.RightColumn + 1] - _x[rng.LeftColumn], _y[rng.BottomRow + 1] - _y[rng.TopRow]);
        }

        /// <summary>Bounds of a cell in panel coordinates (Rect.Empty when out of range).</summary>
        public Rect GetCellRect(int row, int col) { return RangeRect(new CellRange(row, col)); }

        internal Rect GetRangeRect(CellRange rng) { return RangeRect(rng); }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (_dirty) CreateCells();
            ComputeSizes();
            foreach (var kv in _cells)
            {
                var rc = RangeRect(kv.Key);
                kv.Value.Measure(rc.IsEmpty ? new Size(0, 0) : rc.Size);
            }
            if (_editor != null) { var rc = RangeRect(_editRange); _editor.Measure(rc.IsEmpty ? new Size(0, 0) : rc.Size); }
            return new Size(_x[_x.Length - 1], _y[_y.Length - 1]);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var kv in _cells)
            {
                var rc = RangeRect(kv.Key);
                kv.Value.Arrange(rc.IsEmpty ? new Rect() : rc);
            }
            if (_editor != null) { var rc = RangeRect(_editRange); _editor.Arrange(rc.IsEmpty ? new Rect() : rc); }
            return finalSize;
        }

        internal int RowAt(double y) { return IndexAt(_y, y); }
        internal int ColumnAt(double x) { return IndexAt(_x, x); }

        static int IndexAt(double[] edges, double v)
        {
            for (int i = 0; i < edges.Length - 1; i++)
                if (v >= edges[i] && v < edges[i + 1]) return i;
            return -1;
        }

        /// <summary>Height of the tallest cell of a row, measured at the column widths.</summary>
        internal double MeasureRow(int row)
        {
            ComputeSizes();
            double h = 0;
            for (int c = 0; c < Columns.Count; c++)
            {
                if (!Columns[c].Visible) continue;
                var cell = _grid.CellFactory.CreateCell(_grid, CellType, new CellRange(row, c));
                cell.Measure(new Size(_x[c + 1] - _x[c], double.PositiveInfinity));
                h = Math.Max(h, cell.DesiredSize.Height);
                _grid.CellFactory.DisposeCell(_grid, CellType, cell);
            }
            return h;
        }

        /// <summary>Width of the widest cell of a column.</summary>
        internal double MeasureColumn(int col)
        {
            double w = 0;
            for (int r = 0; r < Rows.Count; r++)
            {
                if (!Rows[r].Visible) continue;
                var cell = _grid.CellFactory.CreateCell(_grid, CellType, new CellRange(r, col));
                cell.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                w = Math.Max(w, cell.DesiredSize.Width);
                _grid.CellFactory.DisposeCell(_grid, CellType, cell);
            }
            return w;
        }

        #endregion

        #region Column resizing

        int EdgeAt(double x)
        {
            if ((_grid.AllowResizing & AllowResizing.Columns) == 0) return -1;
            for (int c = 0; c < Columns.Count; c++)
                if (Columns[c].Visible && Columns[c].AllowResizing && Math.Abs(_x[c + 1] - x) < 4) return c;
            return -1;
        }

        internal bool StartResize(HitTestInfo ht, MouseEventArgs e)
        {
            _resizing = EdgeAt(e.GetPosition(this).X);
            if (_resizing < 0) return false;
            CaptureMouse();
            return true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CellType != CellType.ColumnHeader) return;
            double x = e.GetPosition(this).X;
            if (_resizing >= 0 && e.LeftButton == MouseButtonState.Pressed)
            {
                Columns[_resizing].Width = new GridLength(Math.Max(4, x - _x[_resizing]));
                _grid.RaiseResizing(_resizing, false);
            }
            Cursor = _resizing >= 0 || EdgeAt(x) >= 0 ? Cursors.SizeWE : null;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (_resizing < 0) return;
            int col = _resizing;
            _resizing = -1;
            ReleaseMouseCapture();
            _grid.RaiseResizing(col, true);
        }

        #endregion
    }
}
