// Stand-in for Xceed AvalonDock (Xceed.Wpf.AvalonDock.Layout): the base of the layout tree,
// its parent and root links, the groups that hold children, and the Descendents walk.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Xceed.Wpf.AvalonDock.Layout
{
    /// <summary>An element of the layout tree.</summary>
    public interface ILayoutElement : INotifyPropertyChanged
    {
        ILayoutContainer Parent { get; }
        LayoutRoot Root { get; }
    }

    /// <summary>An element that holds other elements.</summary>
    public interface ILayoutContainer : ILayoutElement
    {
        IEnumerable<ILayoutElement> Children { get; }
        int ChildrenCount { get; }
        void RemoveChild(ILayoutElement element);
    }

    /// <summary>An element that may sit in a LayoutPanel.</summary>
    public interface ILayoutPanelElement : ILayoutElement
    {
    }

    public class LayoutElementEventArgs : EventArgs
    {
        public LayoutElementEventArgs(LayoutElement element)
        {
            Element = element;
        }

        public LayoutElement Element { get; private set; }
    }

    public abstract class LayoutElement : ILayoutElement
    {
        private ILayoutContainer _parent;

        public event PropertyChangedEventHandler PropertyChanged;

        public ILayoutContainer Parent
        {
            get { return _parent; }
            internal set
            {
                if (_parent == value)
                {
                    return;
                }
                // The root tells the manager and its listeners when this element (with the
                // elements under it) enters or leaves the tree.
                var oldRoot = Root;
                _parent = value;
                var newRoot = Root;
                RaisePropertyChanged("Parent");
                if (oldRoot != newRoot)
                {
                    if (oldRoot != null) oldRoot.OnLayoutElementRemoved(this);
                    if (newRoot != null) newRoot.OnLayoutElementAdded(this);
                }
            }
        }

        public LayoutRoot Root
        {
            get
            {
                ILayoutElement element = this;
                while (element != null && !(element is LayoutRoot))
                {
                    element = element.Parent;
                }
                return element as LayoutRoot;
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>A container whose children are kept in an observable collection.</summary>
    public abstract class LayoutGroup<T> : LayoutElement, ILayoutContainer where T : class, ILayoutElement
    {
        private readonly ObservableCollection<T> _children;

        protected LayoutGroup()
        {
            _children = new LayoutChildren<T>(this);
        }

        public ObservableCollection<T> Children
        {
            get { return _children; }
        }

        IEnumerable<ILayoutElement> ILayoutContainer.Children
        {
            get { return _children.Cast<ILayoutElement>(); }
        }

        public int ChildrenCount
        {
            get { return _children.Count; }
        }

        public void RemoveChildAt(int childIndex)
        {
            _children.RemoveAt(childIndex);
        }

        public int IndexOfChild(ILayoutElement element)
        {
            return _children.IndexOf(element as T);
        }

        public void RemoveChild(ILayoutElement element)
        {
            _children.Remove(element as T);
        }
    }

    /// <summary>
    /// Children of one container: an element added here leaves its former container first, and
    /// its Parent follows the collection.
    /// </summary>
    internal sealed class LayoutChildren<T> : ObservableCollection<T> where T : class, ILayoutElement
    {
        private readonly ILayoutContainer _owner;

        public LayoutChildren(ILayoutContainer owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            if (item.Parent != null && item.Parent != _owner)
            {
                item.Parent.RemoveChild(item);
            }
            base.InsertItem(Math.Min(index, Count), item);
            ((LayoutElement)(object)item).Parent = _owner;
        }

        protected override void SetItem(int index, T item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            Release(item);
        }

        protected override void ClearItems()
        {
            var items = this.ToList();
            base.ClearItems();
            items.ForEach(Release);
        }

        private void Release(T item)
        {
            if (item.Parent == _owner)
            {
                ((LayoutElement)(object)item).Parent = null;
            }
            var root = _owner.Root;
            if (root != null)
            {
                root.CollectGarbage();
            }
        }
    }

    public static class Extensions
    {
        /// <summary>Every element below the given one, depth first; the element itself is not included.</summary>
        public static IEnumerable<ILayoutElement> Descendents(this ILayoutElement element)
        {
            var container = element as ILayoutContainer;
            if (container == null)
            {
                yield break;
            }
            foreach (var child in container.Children.ToList())
            {
                yield return child;
                foreach (var grandChild in child.Descendents())
                {
                    yield return grandChild;
                }
            }
        }
    }
}
