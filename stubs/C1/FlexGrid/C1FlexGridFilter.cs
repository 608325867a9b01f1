// Stand-in for ComponentOne C1.WPF.FlexGrid.C1FlexGridFilter (C1.WPF.FlexGridFilter.4.dll):
// keeps a value filter and a condition filter per column, applies them to the grid (hiding rows,
// or through the grid's collection view), saves and loads them as XML, and offers a plain
// editor opened from the right edge of a column header.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml;

namespace C1.WPF.FlexGridFilter
{
    /// <summary>Names the assembly's own namespace, which callers import.</summary>
    internal static class AssemblyInfo { }
}

namespace C1.WPF.FlexGrid
{
    /// <summary>Which filters of a column are in use. Likeness is a condition filter that matches contained text.</summary>
    public enum FilterType { None, Condition, Value, Both, Likeness }

    public enum Operator { Equals, NotEquals, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual, BeginsWith, EndsWith, Contains, DoesNotContain }

    /// <summary>Keeps the rows whose value is one of Values.</summary>
    public class ValueFilter
    {
        public IEnumerable<object> Values { get; set; }
        public bool IsActive { get { return Values != null; } }

        public bool Apply(object value)
        {
            if (Values == null) return true;
            string s = Convert.ToString(value, CultureInfo.InvariantCulture);
            return Values.Any(v => Equals(v, value) || Convert.ToString(v, CultureInfo.InvariantCulture) == s);
        }

        public void Clear() { Values = null; }
    }

    public class FilterCondition
    {
        public Operator? Operator { get; set; }
        public object Value { get; set; }
        public bool IsActive { get { return Operator.HasValue; } }

        public bool Apply(object value)
        {
            if (!Operator.HasValue) return true;
            string a = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty, b = Convert.ToString(Value, CultureInfo.CurrentCulture) ?? string.Empty;
            double x, y;
            int cmp = double.TryParse(a, out x) && double.TryParse(b, out y) ? x.CompareTo(y) : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
            switch (Operator.Value)
            {
                case FlexGrid.Operator.Equals: return cmp == 0;
                case FlexGrid.Operator.NotEquals: return cmp != 0;
                case FlexGrid.Operator.GreaterThan: return cmp > 0;
                case FlexGrid.Operator.GreaterThanOrEqual: return cmp >= 0;
                case FlexGrid.Operator.LessThan: return cmp < 0;
                case FlexGrid.Operator.LessThanOrEqual: return cmp <= 0;
                case FlexGrid.Operator.BeginsWith: return a.StartsWith(b, StringComparison.CurrentCultureIgnoreCase);
                case FlexGrid.Operator.EndsWith: return a.EndsWith(b, StringComparison.CurrentCultureIgnoreCase);
                case FlexGrid.Operator.Contains: return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) >= 0;
                default: return a.IndexOf(b, StringComparison.CurrentCultureIgnoreCase) < 0;
            }
        }
    }

    /// <summary>Keeps the rows that meet one or both of two conditions.</summary>
    public class ConditionFilter
    {
        public ConditionFilter()
        {
            Condition1 = new FilterCondition();
            Condition2 = new FilterCondition();
            AndConditions = true;
        }

        public FilterCondition Condition1 { get; private set; }
        public FilterCondition Condition2 { get; private set; }
        public bool AndConditions { get; set; }
        public bool IsActive { get { return Condition1.IsActive || Condition2.IsActive; } }

        public bool Apply(object value)
        {
            if (!Condition1.IsActive || !Condition2.IsActive) return Condition1.Apply(value) && Condition2.Apply(value);
            return AndConditions ? Condition1.Apply(value) && Condition2.Apply(value) : Condition1.Apply(value) || Condition2.Apply(value);
        }

        public void Clear()
        {
            Condition1.Operator = Condition2.Operator = null;
            Condition1.Value = Condition2.Value = null;
        }
    }

    /// <summary>The filter of one column.</summary>
    public class ColumnFilter
    {
        internal ColumnFilter(Column column)
        {
            Column = column;
            ValueFilter = new ValueFilter();
            ConditionFilter = new ConditionFilter();
            FilterType = FilterType.Both;
        }

        public Column Column { get; private set; }
        public FilterType FilterType { get; set; }
        public ValueFilter ValueFilter { get; private set; }
        public ConditionFilter ConditionFilter { get; private set; }

        bool UsesValues { get { return FilterType == FilterType.Value || FilterType == FilterType.Both; } }
        bool UsesCondition { get { return FilterType == FilterType.Condition || FilterType == FilterType.Both || FilterType == FilterType.Likeness; } }

        public bool IsActive
        {
            get { return UsesValues && ValueFilter.IsActive || UsesCondition && ConditionFilter.IsActive; }
        }

        public bool Apply(object value)
        {
            return (!UsesValues || ValueFilter.Apply(value)) && (!UsesCondition || ConditionFilter.Apply(value));
        }

        public void Clear()
        {
            ValueFilter.Clear();
            ConditionFilter.Clear();
        }
    }

    /// <summary>The filter's editor: a popup listing a column's values to keep, and a text to look for.</summary>
    public class ColumnFilterEditor
    {
        readonly C1FlexGridFilter _owner;
        readonly Popup _popup = new Popup { StaysOpen = false };
        ColumnFilter _filter;
        readonly List<CheckBox> _checks = new List<CheckBox>();
        readonly TextBox _text = new TextBox { MinWidth = 120, Margin = new Thickness(2) };

        internal ColumnFilterEditor(C1FlexGridFilter owner)
        {
            _owner = owner;
            _popup.Closed += (s, e) => { if (CloseEditor != null) CloseEditor(this, EventArgs.Empty); _owner.OnEditorClosed(); };
        }

        public event EventHandler CloseEditor;
        public ColumnFilter Filter { get { return _filter; } }

        internal void Open(ColumnFilter filter, UIElement target)
        {
            _filter = filter;
            var grid = _owner.Owner;
            int col = filter.Column.Index;
            var panel = new StackPanel { Background = System.Windows.Media.Brushes.White, Margin = new Thickness(2) };
            _checks.Clear();
            if (filter.FilterType == FilterType.Condition || filter.FilterType == FilterType.Both || filter.FilterType == FilterType.Likeness)
            {
                _text.Text = Convert.ToString(filter.ConditionFilter.Condition1.Value);
                panel.Children.Add(_text);
            }
            if (filter.FilterType == FilterType.Value || filter.FilterType == FilterType.Both)
            {
                var list = new StackPanel();
                foreach (var v in Enumerable.Range(0, grid.Rows.Count).Select(r => grid[r, col]).Distinct())
                {
                    var cb = new CheckBox { Content = Convert.ToString(v), Tag = v, IsChecked = filter.ValueFilter.Apply(v), Margin = new Thickness(2) };
                    _checks.Add(cb);
                    list.Children.Add(cb);
                }
                panel.Children.Add(new ScrollViewer { Content = list, MaxHeight = 240, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            }
            var ok = new Button { Content = "OK", Margin = new Thickness(2) };
            ok.Click += (s, e) => { Commit(); _popup.IsOpen = false; };
            var clear = new Button { Content = "Clear", Margin = new Thickness(2) };
            clear.Click += (s, e) => { _filter.Clear(); _owner.Apply(); _popup.IsOpen = false; };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(ok);
            buttons.Children.Add(clear);
            panel.Children.Add(buttons);
            _popup.Child = new Border { Child = panel, BorderBrush = System.Windows.Media.Brushes.Gray, BorderThickness = new Thickness(1) };
            _popup.PlacementTarget = target;
            _popup.Placement = PlacementMode.Mouse;
            _popup.IsOpen = true;
        }

        void Commit()
        {
            if (_checks.Count > 0)
                _filter.ValueFilter.Values = _checks.All(c => c.IsChecked == true) ? null : _checks.Where(c => c.IsChecked == true).Select(c => c.Tag).ToArray();
            if (_filter.FilterType == FilterType.Condition || _filter.FilterType == FilterType.Both || _filter.FilterType == FilterType.Likeness)
            {
                var c = _filter.ConditionFilter.Condition1;
                // The stub's editor sets only Condition1, and always with Contains (or clears it
                // when the box is empty); the ComponentOne editor lets the user pick the operator
                // for each of its two conditions and choose between And and Or.
                c.Operator = string.IsNullOrEmpty(_text.Text) ? null : Operator.Contains;
                c.Value = _text.Text;
            }
            _owner.Apply();
        }
    }

    /// <summary>Filters the rows of a grid by the column filters it keeps.</summary>
    public class C1FlexGridFilter
    {
        readonly Dictionary<Column, ColumnFilter> _filters = new Dictionary<Column, ColumnFilter>();

        public C1FlexGridFilter() { Editor = new ColumnFilterEditor(this); }

        public C1FlexGridFilter(C1FlexGrid owner) : this() { Owner = owner; }

        C1FlexGrid _owner;

        public C1FlexGrid Owner
        {
            get { return _owner; }
            set
            {
                if (_owner != null) { _owner.ColumnHeaders.MouseLeftButtonUp -= OnHeaderClick; _owner.LoadedRows -= OnLoadedRows; }
                _owner = value;
                if (_owner != null) { _owner.ColumnHeaders.MouseLeftButtonUp += OnHeaderClick; _owner.LoadedRows += OnLoadedRows; }
            }
        }

        /// <summary>True to filter through the grid's collection view; false to hide the grid's rows.</summary>
        public bool UseCollectionView { get; set; } = true;
        public ColumnFilterEditor Editor { get; private set; }

        public event EventHandler FilterApplied;
        public event EventHandler EditorOpened;
        public event EventHandler EditorClosed;

        public ColumnFilter GetColumnFilter(Column col)
        {
            if (col == null) return null;
            ColumnFilter f;
            if (!_filters.TryGetValue(col, out f)) _filters[col] = f = new ColumnFilter(col);
            return f;
        }

        /// <summary>True when the row's data passes every active column filter.</summary>
        bool Accepts(Func<Column, object> valueOf)
        {
            return _filters.Values.All(f => !f.IsActive || f.Column.Grid != _owner || f.Apply(valueOf(f.Column)));
        }

        public void Apply()
        {
            if (_owner == null) return;
            var view = _owner.CollectionView;
            if (UseCollectionView && view != null && view.CanFilter)
            {
                view.Filter = item => Accepts(col => new Row(item).GetValue(col));
            }
            else HideRows();
            if (FilterApplied != null) FilterApplied(this, EventArgs.Empty);
        }

        void HideRows()
        {
            foreach (var row in _owner.Rows) row.Visible = Accepts(col => row.GetValue(col));
        }

        /// <summary>Rows loaded again from the items are filtered again.</summary>
        void OnLoadedRows(object sender, EventArgs e)
        {
            if (!UseCollectionView || _owner.CollectionView == null || !_owner.CollectionView.CanFilter) HideRows();
        }

        public void Clear()
        {
            foreach (var f in _filters.Values) f.Clear();
            Apply();
        }

        void OnHeaderClick(object sender, MouseButtonEventArgs e)
        {
            var ht = _owner.HitTest(e);
            if (ht.Column < 0) return;
            var f = GetColumnFilter(_owner.Columns[ht.Column]);
            var rc = _owner.ColumnHeaders.GetCellRect(Math.Max(0, ht.Row), ht.Column);
            if (f.FilterType == FilterType.None || rc.IsEmpty || e.GetPosition(_owner.ColumnHeaders).X < rc.Right - 16) return;
            Editor.Open(f, _owner.ColumnHeaders);
            if (EditorOpened != null) EditorOpened(this, EventArgs.Empty);
            e.Handled = true;
        }

        internal void OnEditorClosed()
        {
            if (EditorClosed != null) EditorClosed(this, EventArgs.Empty);
        }

        /// <summary>Writes the column filters as XML: one ColumnFilter element per column.</summary>
        public void SaveFilterDefinition(XmlWriter writer)
        {
            writer.WriteStartElement("C1FlexGridFilter");
            foreach (var f in _filters.Values.Where(f => f.Column.ColumnName != null))
            {
                writer.WriteStartElement("ColumnFilter");
                writer.WriteAttributeString("Column", f.Column.ColumnName);
                writer.WriteAttributeString("FilterType", f.FilterType.ToString());
                if (f.ValueFilter.Values != null)
                {
                    writer.WriteStartElement("ValueFilter");
                    foreach (var v in f.ValueFilter.Values) writer.WriteElementString("Value", Convert.ToString(v, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                var cf = f.ConditionFilter;
                writer.WriteStartElement("ConditionFilter");
                writer.WriteAttributeString("AndConditions", cf.AndConditions.ToString());
                foreach (var c in new[] { cf.Condition1, cf.Condition2 }.Where(c => c.IsActive))
                {
                    writer.WriteStartElement("Condition");
                    writer.WriteAttributeString("Operator", c.Operator.ToString());
                    writer.WriteAttributeString("Value", Convert.ToString(c.Value, CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>Reads column filters written by SaveFilterDefinition.</summary>
        public void LoadFilterDefinition(XmlReader reader)
        {
            var doc = new XmlDocument();
            doc.Load(reader);
            foreach (XmlElement e in doc.GetElementsByTagName("ColumnFilter"))
            {
                var f = GetColumnFilter(_owner.Columns[e.GetAttribute("Column")]);
                if (f == null) continue;
                f.Clear();
                FilterType ft;
                if (Enum.TryParse(e.GetAttribute("FilterType"), out ft)) f.FilterType = ft;
                var vf = e["ValueFilter"];
                if (vf != null) f.ValueFilter.Values = vf.GetElementsByTagName("Value").Cast<XmlElement>().Select(v => (object)v.InnerText).ToArray();
                var cfe = e["ConditionFilter"];
                if (cfe == null) continue;
                f.ConditionFilter.AndConditions = cfe.GetAttribute("AndConditions") != "False";
                var conds = cfe.GetElementsByTagName("Condition").Cast<XmlElement>().ToList();
                var targets = new[] { f.ConditionFilter.Condition1, f.ConditionFilter.Condition2 };
                for (int i = 0; i < conds.Count && i < 2; i++)
                {
                    Operator op;
                    if (Enum.TryParse(conds[i].GetAttribute("Operator"), out op)) targets[i].Operator = op;
                    targets[i].Value = conds[i].GetAttribute("Value");
                }
            }
        }
    }
}
