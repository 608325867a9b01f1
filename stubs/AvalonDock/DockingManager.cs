// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock.DockingManager): a plain control over a
// layout tree. Docked contents show one at a time under a row of title buttons, floating ones
// in their own windows; there is no drag-and-drop docking.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock
{
    [ContentProperty("Layout")]
    public class DockingManager : Control
    {
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register(
            "Layout", typeof(LayoutRoot), typeof(DockingManager), new FrameworkPropertyMetadata(null, OnLayoutChanged));

        public static readonly DependencyProperty ActiveContentProperty = DependencyProperty.Register(
            "ActiveContent", typeof(object), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnActiveContentChanged));

        public static readonly DependencyProperty AnchorablesSourceProperty = DependencyProperty.Register(
            "AnchorablesSource", typeof(IEnumerable), typeof(DockingManager), new FrameworkPropertyMetadata(null, OnAnchorablesSourceChanged));

        private readonly LayoutPanelControl _layoutRootPanel;
        private readonly List<LayoutFloatingWindowControl> _floatingWindows = new List<LayoutFloatingWindowControl>();
        private readonly List<object> _logicalChildren = new List<object>();
        private readonly List<LayoutAnchorable> _sourceAnchorables = new List<LayoutAnchorable>();

        public DockingManager()
        {
            _layoutRootPanel = new LayoutPanelControl(this, false);
            AddVisualChild(_layoutRootPanel);
            Layout = new LayoutRoot();
        }

        public event EventHandler ActiveContentChanged;

        public LayoutRoot Layout
        {
            get { return (LayoutRoot)GetValue(LayoutProperty); }
            set { SetValue(LayoutProperty, value); }
        }

        /// <summary>The content (view) of the active LayoutContent.</summary>
        public object ActiveContent
        {
            get { return GetValue(ActiveContentProperty); }
            set { SetValue(ActiveContentProperty, value); }
        }

        /// <summary>Each item gets a LayoutAnchorable holding it; items leaving the source lose theirs.</summary>
        public IEnumerable AnchorablesSource
        {
            get { return (IEnumerable)GetValue(AnchorablesSourceProperty); }
            set { SetValue(AnchorablesSourceProperty, value); }
        }

        /// <summary>The windows that show the floating windows of the layout.</summary>
        public IEnumerable<LayoutFloatingWindowControl> FloatingWindows
        {
            get { return _floatingWindows.ToArray(); }
        }

        /// <summary>The control that shows the docked RootPanel.</summary>
        public LayoutPanelControl LayoutRootPanel
        {
            get { return _layoutRootPanel; }
        }

        /// <summary>
        /// This stub ignores any control template and always shows the root panel as its one visual
        /// child, whereas AvalonDock's DockingManager draws itself through its template.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _layoutRootPanel;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _layoutRootPanel.Measure(constraint);
            return _layoutRootPanel.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _layoutRootPanel.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        /// <summary>The views of the layout are logical children of the manager, docked or floating.</summary>
        protected override IEnumerator LogicalChildren
        {
            get { return _logicalChildren.ToList().GetEnumerator(); }
        }

        private static void OnLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var manager = (DockingManager)d;
            var oldLayout = e.OldValue as LayoutRoot;
            var newLayout = e.NewValue as LayoutRoot;
            if (oldLayout != null)
            {
                oldLayout.Manager = null;
                manager.OnLayoutElementRemoved(oldLayout);
            }
            if (newLayout != null)
            {
                newLayout.Manager = manager;
                manager.OnLayoutElementAdded(newLayout);
            }
            manager.Refresh();
        }

        private static void OnActiveContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var manager = (DockingManager)d;
            if (manager.Layout != null)
            {
                foreach (var content in manager.Layout.Descendents().OfType<LayoutContent>())
                {
                    content.SetActive(content.Content != null && content.Content == e.NewValue);
                }
            }
            manager.Refresh();
            var handler = manager.ActiveContentChanged;
            if (handler != null) handler(manager, EventArgs.Empty);
        }

        private static void OnAnchorablesSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var manager = (DockingManager)d;
            var oldSource = e.OldValue as INotifyCollectionChanged;
            var newSource = e.NewValue as INotifyCollectionChanged;
            if (oldSource != null) oldSource.CollectionChanged -= manager.AnchorablesSource_CollectionChanged;
            if (newSource != null) newSource.CollectionChanged += manager.AnchorablesSource_CollectionChanged;
            manager.SyncAnchorablesSource();
        }

        private void AnchorablesSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncAnchorablesSource();
        }

        private void SyncAnchorablesSource()
        {
            var items = AnchorablesSource == null ? new List<object>() : AnchorablesSource.Cast<object>().ToList();
            foreach (var anchorable in _sourceAnchorables.Where(a => !items.Contains(a.Content)).ToList())
            {
                _sourceAnchorables.Remove(anchorable);
                if (anchorable.Parent != null) anchorable.Parent.RemoveChild(anchorable);
            }
            if (Layout == null || Layout.RootPanel == null)
            {
                return;
            }
            foreach (var item in items.Where(i => !_sourceAnchorables.Any(a => a.Content == i)))
            {
                // New items go into the first docked anchorable pane, or a new one.
                var pane = Layout.RootPanel.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault();
                if (pane == null)
                {
                    pane = new LayoutAnchorablePane();
                    Layout.RootPanel.Children.Add(pane);
                }
                var anchorable = new LayoutAnchorable { Content = item };
                _sourceAnchorables.Add(anchorable);
                pane.Children.Add(anchorable);
            }
        }

        internal void OnLayoutElementAdded(LayoutElement element)
        {
            foreach (var content in ContentsOf(element))
            {
                AddContent(content.Content);
            }
            Refresh();
        }

        internal void OnLayoutElementRemoved(LayoutElement element)
        {
            foreach (var content in ContentsOf(element))
            {
                RemoveContent(content.Content);
            }
            Refresh();
        }

        internal void OnContentChanged(object oldContent, object newContent)
        {
            RemoveContent(oldContent);
            AddContent(newContent);
            Refresh();
        }

        private static IEnumerable<LayoutContent> ContentsOf(LayoutElement element)
        {
            return new[] { element }.Concat(element.Descendents()).OfType<LayoutContent>().ToList();
        }

        private void AddContent(object content)
        {
            var element = content as DependencyObject;
            if (element != null && !_logicalChildren.Contains(element) && LogicalTreeHelper.GetParent(element) == null)
            {
                _logicalChildren.Add(element);
                AddLogicalChild(element);
            }
        }

        private void RemoveContent(object content)
        {
            if (content != null && _logicalChildren.Remove(content))
            {
                RemoveLogicalChild(content);
            }
        }

        /// <summary>
        /// Brings the windows and the shown contents in line with the layout. Every control first
        /// lets go of contents it no longer holds, so a content moving between the docked panel
        /// and a floating window is never shown in both.
        /// </summary>
        internal void Refresh()
        {
            var models = Layout == null ? new List<LayoutFloatingWindow>() : Layout.FloatingWindows.ToList();
            foreach (var window in _floatingWindows.Where(w => !models.Contains(w.Model)).ToList())
            {
                _floatingWindows.Remove(window);
                window.CloseInternal();
            }
            var newWindows = new List<LayoutFloatingWindowControl>();
            // Only anchorable floating windows get a window here, whereas AvalonDock also opens
            // windows for floating documents.
            foreach (var model in models.OfType<LayoutAnchorableFloatingWindow>().Where(m => !_floatingWindows.Any(w => w.Model == m)))
            {
                newWindows.Add(new LayoutAnchorableFloatingWindowControl(model, this));
            }
            _floatingWindows.AddRange(newWindows);

            _layoutRootPanel.Model = Layout == null ? null : Layout.RootPanel;
            var panels = _floatingWindows.Select(w => w.Panel).Concat(new[] { _layoutRootPanel }).ToList();
            panels.ForEach(p => p.Release());
            panels.ForEach(p => p.Refresh());
            foreach (var window in _floatingWindows)
            {
                window.Title = window.Panel.Shown == null ? string.Empty : window.Panel.Shown.Title;
            }
            newWindows.ForEach(w => w.Show());
        }
    }
}
