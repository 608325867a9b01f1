// Stand-in for ComponentOne C1.WPF.FlexGrid (C1.WPF.FlexGrid.4.dll): cell ranges, enums, event
// arguments and the small helper types that callers of the grid use.
using System;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    /// <summary>Kind of panel a cell belongs to.</summary>
    public enum CellType { None, Cell, ColumnHeader, RowHeader, TopLeft }

    /// <summary>How the mouse and the keyboard extend the selection.</summary>
    public enum SelectionMode { None, Cell, CellRange, Row, RowRange, ListBox }

    /// <summary>Panels whose equal neighbouring cells are merged.</summary>
    [Flags]
    public enum AllowMerging { None = 0, Cells = 1, ColumnHeaders = 2, RowHeaders = 4, AllHeaders = 6, All = 7 }

    [Flags]
    public enum AllowDragging { None = 0, Columns = 1, Rows = 2, Both = 3 }

    [Flags]
    public enum AllowResizing { None = 0, Columns = 1, Rows = 2, Both = 3 }

    /// <summary>What the clipboard keys copy or paste.</summary>
    public enum ClipboardCopyMode { None, ExcludeHeader, IncludeColumnHeader, IncludeRowHeader, IncludeAllHeaders }

    [Flags]
    public enum GridLinesVisibility { None = 0, Horizontal = 1, Vertical = 2, All = 3 }

    [Flags]
    public enum HeadersVisibility { None = 0, Column = 1, Row = 2, All = 3 }

    /// <summary>What the Enter key does.</summary>
    public enum KeyAction { None, MoveDown, MoveAcross, MoveAcrossOut, Edit, StartEdit = Edit, Custom }

    public enum FileFormat { Csv, Text }

    [Flags]
    public enum SaveOptions { None = 0, Formatted = 1, SaveColumnHeaders = 2, SaveRowHeaders = 4, VisibleOnly = 8 }

    /// <summary>A block of cells, from (Row, Column) to (Row2, Column2).</summary>
    public struct CellRange : IEquatable<CellRange>
    {
        public int Row, Column, Row2, Column2;

        public CellRange(int row, int col) : this(row, col, row, col) { }

        public CellRange(int row, int col, int row2, int col2)
        {
            Row = row; Column = col; Row2 = row2; Column2 = col2;
        }

        public static CellRange Empty { get { return new CellRange(-1, -1); } }
        public int TopRow { get { return Math.Min(Row, Row2); } }
        public int BottomRow { get { return Math.Max(Row, Row2); } }
        public int LeftColumn { get { return Math.Min(Column, Column2); } }
        public int RightColumn { get { return Math.Max(Column, Column2); } }
        public bool IsValid { get { return Row > -1 && Column > -1 && Row2 > -1 && Column2 > -1; } }
        public bool IsSingleCell { get { return Row == Row2 && Column == Column2; } }
        public int RowSpan { get { return BottomRow - TopRow + 1; } }
        public int ColumnSpan { get { return RightColumn - LeftColumn + 1; } }

        public bool Contains(int row, int col)
        {
            return row >= TopRow && row <= BottomRow && col >= LeftColumn && col <= RightColumn;
        }

        public bool Contains(CellRange rng)
        {
            return Contains(rng.TopRow, rng.LeftColumn) && Contains(rng.BottomRow, rng.RightColumn);
        }

        /// <summary>Each single cell of the range, row by row.</summary>
        public System.Collections.Generic.IEnumerable<CellRange> Cells
        {
            get
            {
                for (int r = TopRow; r <= BottomRow; r++)
                    for (int c = LeftColumn; c <= RightColumn; c++) yield return new CellRange(r, c);
            }
        }

        public bool ContainsRow(int row) { return row >= TopRow && row <= BottomRow; }
        public bool ContainsColumn(int col) { return col >= LeftColumn && col <= RightColumn; }

        public bool Intersects(CellRange rng)
        {
            return rng.LeftColumn <= RightColumn && rng.RightColumn >= LeftColumn
                && rng.TopRow <= BottomRow && rng.BottomRow >= TopRow;
        }

        public bool Equals(CellRange o) { return Row == o.Row && Column == o.Column && Row2 == o.Row2 && Column2 == o.Column2; }
        public override bool Equals(object obj) { return obj is CellRange && Equals((CellRange)obj); }
        public override int GetHashCode() { return Row ^ (Column << 8) ^ (Row2 << 16) ^ (Column2 << 24); }
        public static bool operator ==(CellRange a, CellRange b) { return a.Equals(b); }
        public static bool operator !=(CellRange a, CellRange b) { return !a.Equals(b); }
        public override string ToString() { return string.Format("({0},{1})-({2},{3})", Row, Column, Row2, Column2); }
    }

    /// <summary>Event data naming a panel and a range of its cells.</summary>
    public class CellRangeEventArgs : EventArgs
    {
        public CellRangeEventArgs(GridPanel panel, CellRange rng)
        {
            Panel = panel;
            CellRange = rng;
        }

        public GridPanel Panel { get; private set; }
        public CellRange CellRange { get; private set; }
        public int Row { get { return CellRange.Row; } }
        public int Column { get { return CellRange.Column; } }
        public bool Cancel { get; set; }
    }

    /// <summary>Event data of the editing events: the editor and whether the edit is dropped.</summary>
    public class CellEditEventArgs : CellRangeEventArgs
    {
        public CellEditEventArgs(GridPanel panel, CellRange rng, FrameworkElement editor) : base(panel, rng)
        {
            Editor = editor;
        }

        public FrameworkElement Editor { get; private set; }
        public bool CancelEdits { get; set; }
    }

    /// <summary>Gives the range a cell is merged into.</summary>
    public interface IMergeManager
    {
        CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange range);
    }

    /// <summary>Result of C1FlexGrid.HitTest: the panel, cell and point under the mouse.</summary>
    public class HitTestInfo
    {
        public HitTestInfo(GridPanel panel, int row, int col, Point pt)
        {
            Panel = panel; Row = row; Column = col; Point = pt;
        }

        public GridPanel Panel { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public Point Point { get; private set; }
        public CellType CellType { get { return Panel == null ? CellType.None : Panel.CellType; } }
        public CellRange CellRange { get { return new CellRange(Row, Column); } }
    }

    /// <summary>Colours and alignment applied to the cells of a column or its header.</summary>
    public class CellStyle
    {
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness? BorderThickness { get; set; }
        public HorizontalAlignment? HorizontalAlignment { get; set; }
        public double? FontSize { get; set; }
        public FontWeight? FontWeight { get; set; }

        internal void Apply(System.Windows.Controls.Border bdr)
        {
            if (Background != null) bdr.Background = Background;
            if (BorderBrush != null) bdr.BorderBrush = BorderBrush;
            if (BorderThickness.HasValue) bdr.BorderThickness = BorderThickness.Value;
            var tb = bdr.Child as System.Windows.Controls.TextBlock;
            if (tb == null) return;
            if (Foreground != null) tb.Foreground = Foreground;
            if (HorizontalAlignment.HasValue) tb.HorizontalAlignment = HorizontalAlignment.Value;
            if (FontSize.HasValue) tb.FontSize = FontSize.Value;
            if (FontWeight.HasValue) tb.FontWeight = FontWeight.Value;
        }
    }
}
