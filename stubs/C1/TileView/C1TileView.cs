// Stand-in for ComponentOne C1.WPF.TileView (C1.WPF.TileView.4.dll): tiles laid out in
// ColumnCount columns; clicking a tile's header maximizes it (the others minimize) or puts all
// tiles back to normal. Each tile shows the content of its state.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.TileView")]

namespace C1.WPF.TileView
{
    public enum TileViewState { Normal, Maximized, Minimized }

    public class C1TileView : ItemsControl
    {
        public static readonly DependencyProperty ColumnCountProperty = DependencyProperty.Register(
            "ColumnCount", typeof(int), typeof(C1TileView), new PropertyMetadata(0));

        static C1TileView()
        {
            var grid = new FrameworkElementFactory(typeof(UniformGrid));
            grid.SetBinding(UniformGrid.ColumnsProperty, new System.Windows.Data.Binding("ColumnCount") { RelativeSource = new System.Windows.Data.RelativeSource(System.Windows.Data.RelativeSourceMode.FindAncestor, typeof(C1TileView), 1) });
            ItemsPanelProperty.OverrideMetadata(typeof(C1TileView), new FrameworkPropertyMetadata(new ItemsPanelTemplate(grid)));
        }

        public int ColumnCount { get { return (int)GetValue(ColumnCountProperty); } set { SetValue(ColumnCountProperty, value); } }

        protected override bool IsItemItsOwnContainerOverride(object item) { return item is C1TileViewItem; }
        protected override DependencyObject GetContainerForItemOverride() { return new C1TileViewItem(); }

        /// <summary>Maximizes one tile and minimizes the others, or sets all back to normal.</summary>
        internal void Toggle(C1TileViewItem tile)
        {
            bool max = tile.TileState != TileViewState.Maximized;
            // Tiles keep their places in the UniformGrid here, so the maximized tile gets no more
            // room and the minimized ones no less. In C1TileView the maximized tile takes most of
            // the view and the minimized tiles move to a strip at one side.
            foreach (var t in Enumerable.Range(0, Items.Count).Select(i => ItemContainerGenerator.ContainerFromIndex(i)).OfType<C1TileViewItem>())
                t.TileState = !max ? TileViewState.Normal : t == tile ? TileViewState.Maximized : TileViewState.Minimized;
        }
    }

    public class C1TileViewItem : HeaderedContentControl
    {
        public static readonly DependencyProperty TileStateProperty = DependencyProperty.Register(
            "TileState", typeof(TileViewState), typeof(C1TileViewItem), new PropertyMetadata(TileViewState.Normal, (d, e) => ((C1TileViewItem)d).Show()));

        readonly ContentPresenter _header = new ContentPresenter();
        readonly ContentPresenter _body = new ContentPresenter();

        public C1TileViewItem()
        {
            var dock = new DockPanel();
            var top = new Border { Child = _header, Background = SystemColors.ControlBrush, Padding = new Thickness(2) };
            DockPanel.SetDock(top, Dock.Top);
            top.MouseLeftButtonUp += (s, e) => { var view = ItemsControl.ItemsControlFromItemContainer(this) as C1TileView; if (view != null) view.Toggle(this); };
            dock.Children.Add(top);
            dock.Children.Add(_body);
            // The item draws only the dock built here, because VisualChildrenCount and
            // GetVisualChild give just that panel. So a Template set by a style shows nothing in
            // this stub, unlike C1TileViewItem, whose look comes from its control template.
            Template = null;
            AddVisualChild(dock);
            _root = dock;
        }

        readonly DockPanel _root;
        object _max, _min;

        protected override int VisualChildrenCount { get { return 1; } }
        protected override System.Windows.Media.Visual GetVisualChild(int index) { return _root; }
        protected override Size MeasureOverride(Size constraint) { _root.Measure(constraint); return _root.DesiredSize; }
        protected override Size ArrangeOverride(Size arrangeBounds) { _root.Arrange(new Rect(arrangeBounds)); return arrangeBounds; }

        public TileViewState TileState { get { return (TileViewState)GetValue(TileStateProperty); } set { SetValue(TileStateProperty, value); } }
        public object ContentMaximized { get { return _max; } set { _max = value; Show(); } }
        public object ContentMinimized { get { return _min; } set { _min = value; Show(); } }

        protected override void OnHeaderChanged(object oldHeader, object newHeader) { base.OnHeaderChanged(oldHeader, newHeader); _header.Content = newHeader; }
        protected override void OnContentChanged(object oldContent, object newContent) { base.OnContentChanged(oldContent, newContent); Show(); }

        void Show()
        {
            var state = TileState;
            _body.Content = state == TileViewState.Maximized && _max != null ? _max : state == TileViewState.Minimized && _min != null ? _min : Content;
        }
    }
}
