// Stand-in for ComponentOne C1.WPF.FlexGrid (C1.WPF.FlexGrid.4.dll): rows, columns and their
// collections. A row holds the values of its unbound cells; a bound row reads and writes its
// DataItem through the column's binding path.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.FlexGrid
{
    /// <summary>Common part of rows and columns.</summary>
    public class RowCol
    {
        internal IRowColOwner Owner;
        bool _visible = true;
        Brush _background, _foreground;

        public C1FlexGrid Grid { get { return Owner == null ? null : Owner.Grid; } }
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
        public bool IsVisible { get { return _visible; } }
        public bool IsReadOnly { get; set; }
        public bool AllowMerging { get; set; }
        public bool AllowDragging { get; set; } = true;
        public bool AllowResizing { get; set; } = true;
        public bool Selected { get; set; }
        public object Tag { get; set; }
        public Brush Background { get { return _background; } set { _background = value; Changed(); } }
        public Brush Foreground { get { return _foreground; } set { _foreground = value; Changed(); } }
        public double? FontSize { get; set; }
        public FontWeight? FontWeight { get; set; }
        public CellStyle CellStyle { get; set; }
        public HorizontalAlignment? HorizontalAlignment { get; set; }
        public HorizontalAlignment? HeaderHorizontalAlignment { get; set; }
        public bool TextWrapping { get; set; }

        protected void Changed(bool layoutOnly = false)
        {
            if (Grid == null) return;
            if (layoutOnly) foreach (var p in Grid.Panels) p.InvalidateMeasure();
            else Grid.Invalidate();
        }
    }

    internal interface IRowColOwner
    {
        C1FlexGrid Grid { get; }
        int IndexOf(RowCol item);
    }

    /// <summary>A grid row: the data item it shows, or its own cell values.</summary>
    public class Row : RowCol
    {
        readonly Dictionary<Column, object> _values = new Dictionary<Column, object>();
        double _height = -1;

        public Row() { }
        public Row(object dataItem) { DataItem = dataItem; }

        public object DataItem { get; set; }

        /// <summary>Height in pixels; negative means the collection's default size.</summary>
        public double Height { get { return _height; } set { _height = value; Changed(true); } }
        public double ActualHeight { get { return _height >= 0 ? _height : (Owner is RowCollection ? ((RowCollection)Owner).DefaultSize : 24); } }

        public object this[Column col]
        {
            get { return GetValue(col); }
            set { SetValue(col, value); }
        }

        public object this[int col]
        {
            get { return GetValue(Grid.Columns[col]); }
            set { SetValue(Grid.Columns[col], value); }
        }

        public object this[string colName]
        {
            get { return GetValue(Grid.Columns[colName]); }
            set { SetValue(Grid.Columns[colName], value); }
        }

        internal object GetValue(Column col)
        {
            object v;
            if (DataItem != null && col.Binding != null) return BoundValue.Get(DataItem, col.Binding);
            return _values.TryGetValue(col, out v) ? v : null;
        }

        internal void SetValue(Column col, object value)
        {
            if (DataItem != null && col.Binding != null) BoundValue.Set(DataItem, col.Binding, value);
            else _values[col] = value;
        }
    }

    /// <summary>A grid column: its binding, header, width and look.</summary>
    public class Column : RowCol
    {
        string _name;
        object _header;
        Binding _binding;
        GridLength _width = GridLength.Auto;

        public Binding Binding { get { return _binding; } set { _binding = value; Changed(); } }
        public object Header { get { return _header; } set { _header = value; Changed(); } }

        /// <summary>Name used by ColumnCollection[string]; the binding path when not set.</summary>
        public string ColumnName
        {
            get { return _name ?? (_binding != null && _binding.Path != null ? _binding.Path.Path : null); }
            set { _name = value; }
        }

        public GridLength Width { get { return _width; } set { _width = value; Changed(true); } }
        public double ActualWidth { get; internal set; }
        public double MinWidth { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;
        public Brush HeaderBackground { get; set; }
        public Brush HeaderForeground { get; set; }
        public double? HeaderFontSize { get; set; }
        public CellStyle HeaderCellStyle { get; set; }
        public string Format { get; set; }
        public IValueConverter ValueConverter { get; set; }
        public bool AllowSorting { get; set; } = true;

        /// <summary>The data item property the binding path names, found on the grid's items.</summary>
        public PropertyInfo PropertyInfo
        {
            get
            {
                if (_binding == null || _binding.Path == null || Grid == null) return null;
                var item = Grid.Rows.Select(r => r.DataItem).FirstOrDefault(d => d != null);
                Type t = item != null ? item.GetType() : Grid.ItemType;
                return t == null ? null : t.GetProperty(_binding.Path.Path);
            }
        }

        /// <summary>
        /// DataType only reads the type of the property that the binding path names, so in this
        /// stub it is null for unbound columns and has no setter. C1FlexGrid's Column, unlike this
        /// stub, lets DataType be set, as unbound columns need.
        /// </summary>
        public Type DataType
        {
            get { var p = PropertyInfo; return p == null ? null : p.PropertyType; }
        }
    }

    /// <summary>Rows or columns of a grid panel.</summary>
    public class RowColCollection<T> : ObservableCollection<T>, IRowColOwner where T : RowCol
    {
        readonly C1FlexGrid _grid;

        internal RowColCollection(C1FlexGrid grid) { _grid = grid; }

        public C1FlexGrid Grid { get { return _grid; } }
        public int Frozen { get; set; }
        public double DefaultSize { get; set; }
        public double MinSize { get; set; }
        public double MaxSize { get; set; }

        int IRowColOwner.IndexOf(RowCol item) { return IndexOf((T)item); }

        protected override void InsertItem(int index, T item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            item.Owner = this;
            base.SetItem(index, item);
        }

        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            if (_grid != null) _grid.Invalidate();
        }
    }

    public class RowCollection : RowColCollection<Row>
    {
        internal RowCollection(C1FlexGrid grid) : base(grid) { DefaultSize = 24; }
    }

    public class ColumnCollection : RowColCollection<Column>
    {
        internal ColumnCollection(C1FlexGrid grid) : base(grid) { DefaultSize = 100; }

        /// <summary>The column of the given name, or null.</summary>
        public Column this[string name]
        {
            get { return this.FirstOrDefault(c => c.ColumnName == name); }
        }

        public bool Contains(string name) { return this[name] != null; }
    }

    /// <summary>Reads and writes a data item's value through a binding path.</summary>
    internal static class BoundValue
    {
        sealed class Probe : DependencyObject
        {
            public static readonly DependencyProperty ValueProperty =
                DependencyProperty.Register("Value", typeof(object), typeof(Probe));
        }

        static BindingExpression Attach(Probe probe, object item, Binding b, BindingMode mode)
        {
            var bind = new Binding { Path = b.Path, Source = item, Mode = mode, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            return (BindingExpression)BindingOperations.SetBinding(probe, Probe.ValueProperty, bind);
        }

        public static object Get(object item, Binding b)
        {
            // A plain property name is read directly; other paths go through WPF's binding.
            string path = b.Path == null ? null : b.Path.Path;
            if (path != null && path.Length > 0 && path.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
            {
                for (var t = item.GetType(); t != null; t = t.BaseType)
                {
                    var prop = t.GetProperty(path, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (prop != null) return prop.GetValue(item, null);
                }
            }
            var probe = new Probe();
            Attach(probe, item, b, BindingMode.OneTime);
            return probe.GetValue(Probe.ValueProperty);
        }

        public static void Set(object item, Binding b, object value)
        {
            var probe = new Probe();
            var exp = Attach(probe, item, b, BindingMode.TwoWay);
            probe.SetValue(Probe.ValueProperty, value);
            exp.UpdateSource();
        }
    }
}
