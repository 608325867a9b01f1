// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock.Layout): a content of the layout (the view
// it holds, its title and state) and the anchorable, which can float, dock, hide, show and close.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Markup;

namespace Xceed.Wpf.AvalonDock.Layout
{
    [ContentProperty("Content")]
    public abstract class LayoutContent : LayoutElement
    {
        private object _content;
        private string _title;
        private bool _isActive;
        private bool _isSelected;

        /// <summary>Raised by Close; setting Cancel keeps the content.</summary>
        public event EventHandler<CancelEventArgs> Closing;
        public event EventHandler Closed;

        public object Content
        {
            get { return _content; }
            set
            {
                if (_content == value)
                {
                    return;
                }
                var old = _content;
                _content = value;
                RaisePropertyChanged("Content");
                var manager = Manager;
                if (manager != null) manager.OnContentChanged(old, value);
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
                var manager = Manager;
                if (manager != null) manager.Refresh();
            }
        }

        /// <summary>True while the manager's ActiveContent is this content.</summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                var manager = Manager;
                if (manager == null || _content == null)
                {
                    SetActive(value);
                }
                else if (value)
                {
                    manager.ActiveContent = _content;
                }
                else if (manager.ActiveContent == _content)
                {
                    manager.ActiveContent = null;
                }
            }
        }

        /// <summary>The selected content of its pane; selecting one deselects the others there.</summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                if (value && Parent != null)
                {
                    foreach (var other in Parent.Children.OfType<LayoutContent>().Where(c => c != this))
                    {
                        other.IsSelected = false;
                    }
                }
                RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsFloating
        {
            get { return IsInFloatingWindow(Parent); }
        }

        internal DockingManager Manager
        {
            get { return Root != null ? Root.Manager : null; }
        }

        internal static bool IsInFloatingWindow(ILayoutElement element)
        {
            while (element != null && !(element is LayoutFloatingWindow))
            {
                element = element.Parent;
            }
            return element != null;
        }

        internal void SetActive(bool value)
        {
            if (_isActive == value)
            {
                return;
            }
            _isActive = value;
            if (value) IsSelected = true;
            RaisePropertyChanged("IsActive");
        }

        /// <summary>Raises Closing; unless cancelled, takes the content out of the layout and raises Closed.</summary>
        public void Close()
        {
            var args = new CancelEventArgs();
            var closing = Closing;
            if (closing != null) closing(this, args);
            if (args.Cancel)
            {
                return;
            }
            if (Parent != null) Parent.RemoveChild(this);
            var closed = Closed;
            if (closed != null) closed(this, EventArgs.Empty);
        }
    }

    public class LayoutAnchorable : LayoutContent
    {
        /// <summary>Raised by Hide; setting Cancel keeps the anchorable where it is.</summary>
        public event EventHandler<CancelEventArgs> Hiding;

        /// <summary>The pane it was in before it floated or was hidden, and its place there.</summary>
        public ILayoutContainer PreviousContainer { get; set; }
        public int PreviousContainerIndex { get; set; }

        public bool IsHidden
        {
            get { return Parent is LayoutRoot; }
        }

        public bool IsVisible
        {
            get { return Parent != null && !IsHidden; }
            set
            {
                if (value) Show();
                else Hide();
            }
        }

        /// <summary>The stand-in has no auto-hide side bars, so no anchorable is auto-hidden.</summary>
        public bool IsAutoHidden
        {
            get { return false; }
        }

        public void Hide(bool cancelable = true)
        {
            if (Root == null || !IsVisible)
            {
                return;
            }
            if (cancelable)
            {
                var args = new CancelEventArgs();
                var hiding = Hiding;
                if (hiding != null) hiding(this, args);
                if (args.Cancel)
                {
                    return;
                }
            }
            var root = Root;
            if (root == null)
            {
                return;
            }
            RememberContainer();
            root.Hidden.Add(this);
            RaisePropertyChanged("IsVisible");
        }

        public void Show()
        {
            if (!IsHidden)
            {
                return;
            }
            Restore(false);
            RaisePropertyChanged("IsVisible");
        }

        /// <summary>Moves the anchorable into a new floating window of the layout.</summary>
        public void Float()
        {
            var root = Root;
            if (root == null || IsFloating)
            {
                return;
            }
            RememberContainer();
            var window = new LayoutAnchorableFloatingWindow();
            window.RootPanel = new LayoutAnchorablePaneGroup(new LayoutAnchorablePane(this));
            root.FloatingWindows.Add(window);
            IsActive = true;
        }

        /// <summary>Puts a floating or hidden anchorable back into the docked layout.</summary>
        public void Dock()
        {
            if (IsFloating || IsHidden)
            {
                Restore(true);
            }
        }

        private void RememberContainer()
        {
            var pane = Parent as LayoutAnchorablePane;
            if (pane != null)
            {
                PreviousContainer = pane;
                PreviousContainerIndex = pane.IndexOfChild(this);
            }
        }

        /// <summary>
        /// Back into the previous pane while that is still in the layout (a docked one when
        /// docking), else into the first docked pane, else into a new pane of the root panel.
        /// </summary>
        private void Restore(bool docked)
        {
            var root = Root;
            if (root == null || root.RootPanel == null)
            {
                return;
            }
            var pane = PreviousContainer as LayoutAnchorablePane;
            var index = PreviousContainerIndex;
            if (pane == null || pane.Root != root || (docked && IsInFloatingWindow(pane)))
            {
                pane = root.RootPanel.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault();
                if (pane == null)
                {
                    pane = new LayoutAnchorablePane();
                    root.RootPanel.Children.Add(pane);
                }
                index = pane.ChildrenCount;
            }
            pane.Children.Insert(Math.Min(index, pane.ChildrenCount), this);
            IsActive = true;
        }
    }
}
