// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock.Layout): the layout root, its panels and
// panes, and the floating windows of the layout.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Xceed.Wpf.AvalonDock.Layout
{
    /// <summary>
    /// Top of the layout tree: the docked RootPanel, the floating windows and the hidden
    /// anchorables. It tells its manager and its listeners of every element that enters or leaves.
    /// </summary>
    [ContentProperty("RootPanel")]
    public class LayoutRoot : LayoutElement, ILayoutContainer
    {
        private LayoutPanel _rootPanel;
        private readonly ObservableCollection<LayoutFloatingWindow> _floatingWindows;
        private readonly ObservableCollection<LayoutAnchorable> _hidden;

        public LayoutRoot()
        {
            _floatingWindows = new LayoutChildren<LayoutFloatingWindow>(this);
            _hidden = new LayoutChildren<LayoutAnchorable>(this);
            RootPanel = new LayoutPanel(new LayoutDocumentPane());
        }

        public event EventHandler<LayoutElementEventArgs> ElementAdded;
        public event EventHandler<LayoutElementEventArgs> ElementRemoved;

        public LayoutPanel RootPanel
        {
            get { return _rootPanel; }
            set
            {
                if (_rootPanel == value)
                {
                    return;
                }
                // Setting null leaves the root with no panel in this stub, whereas AvalonDock's
                // setter puts a new LayoutPanel holding an empty LayoutDocumentPane in its place.
                var old = _rootPanel;
                _rootPanel = value;
                if (old != null && old.Parent == this) old.Parent = null;
                if (value != null)
                {
                    if (value.Parent != null) value.Parent.RemoveChild(value);
                    value.Parent = this;
                }
                RaisePropertyChanged("RootPanel");
            }
        }

        public ObservableCollection<LayoutFloatingWindow> FloatingWindows
        {
            get { return _floatingWindows; }
        }

        /// <summary>Hidden anchorables; Show (or IsVisible = true) puts one back where it was.</summary>
        public ObservableCollection<LayoutAnchorable> Hidden
        {
            get { return _hidden; }
        }

        public DockingManager Manager { get; internal set; }

        /// <summary>
        /// Children lists only the root panel, the floating windows and the hidden anchorables
        /// here; AvalonDock's LayoutRoot also lists its four anchor sides, which this stub does not
        /// have.
        /// </summary>
        public IEnumerable<ILayoutElement> Children
        {
            get
            {
                var children = new List<ILayoutElement>();
                if (_rootPanel != null) children.Add(_rootPanel);
                children.AddRange(_floatingWindows);
                children.AddRange(_hidden);
                return children;
            }
        }

        public int ChildrenCount
        {
            get { return Children.Count(); }
        }

        public void RemoveChild(ILayoutElement element)
        {
            if (element == _rootPanel)
            {
                RootPanel = null;
            }
            else if (element is LayoutFloatingWindow)
            {
                _floatingWindows.Remove((LayoutFloatingWindow)element);
            }
            else if (element is LayoutAnchorable)
            {
                _hidden.Remove((LayoutAnchorable)element);
            }
        }

        internal void OnLayoutElementAdded(LayoutElement element)
        {
            if (Manager != null) Manager.OnLayoutElementAdded(element);
            var handler = ElementAdded;
            if (handler != null) handler(this, new LayoutElementEventArgs(element));
        }

        internal void OnLayoutElementRemoved(LayoutElement element)
        {
            if (Manager != null) Manager.OnLayoutElementRemoved(element);
            var handler = ElementRemoved;
            if (handler != null) handler(this, new LayoutElementEventArgs(element));
        }

        /// <summary>A floating window that holds no content any more leaves the layout.</summary>
        internal void CollectGarbage()
        {
            // Only floating windows without content are removed here, while AvalonDock's
            // CollectGarbage also tidies up empty panes and groups in the docked layout.
            foreach (var window in _floatingWindows.Where(w => !w.Descendents().OfType<LayoutContent>().Any()).ToList())
            {
                _floatingWindows.Remove(window);
            }
        }
    }

    [ContentProperty("Children")]
    public class LayoutPanel : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public LayoutPanel()
        {
        }

        public LayoutPanel(ILayoutPanelElement firstChild)
        {
            Children.Add(firstChild);
        }

        public Orientation Orientation { get; set; }
    }

    /// <summary>A docked pane of anchorables, found again by its Name.</summary>
    [ContentProperty("Children")]
    public class LayoutAnchorablePane : LayoutGroup<LayoutAnchorable>, ILayoutPanelElement
    {
        public LayoutAnchorablePane()
        {
        }

        public LayoutAnchorablePane(LayoutAnchorable anchorable)
        {
            Children.Add(anchorable);
        }

        public string Name { get; set; }
    }

    [ContentProperty("Children")]
    public class LayoutAnchorablePaneGroup : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public LayoutAnchorablePaneGroup()
        {
        }

        public LayoutAnchorablePaneGroup(LayoutAnchorablePane firstChild)
        {
            Children.Add(firstChild);
        }
    }

    /// <summary>The pane a new layout starts with.</summary>
    [ContentProperty("Children")]
    public class LayoutDocumentPane : LayoutGroup<LayoutContent>, ILayoutPanelElement
    {
    }

    public abstract class LayoutFloatingWindow : LayoutGroup<ILayoutPanelElement>
    {
    }

    /// <summary>A floating window of anchorables; its one child is a pane group.</summary>
    [ContentProperty("RootPanel")]
    public class LayoutAnchorableFloatingWindow : LayoutFloatingWindow
    {
        public LayoutAnchorablePaneGroup RootPanel
        {
            get { return Children.OfType<LayoutAnchorablePaneGroup>().FirstOrDefault(); }
            set
            {
                Children.Clear();
                if (value != null) Children.Add(value);
            }
        }
    }
}
