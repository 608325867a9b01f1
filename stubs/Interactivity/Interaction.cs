// Stand-in for System.Windows.Interactivity (Blend SDK): the Interaction.Behaviors and
// Interaction.Triggers attached collections, which attach their items to the element they are on.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace System.Windows.Interactivity
{
    /// <summary>An object that works on one element, the associated object.</summary>
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }

    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnCollectionChanged));

        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new FrameworkPropertyMetadata(OnCollectionChanged));

        /// <summary>The element's triggers, made on first use (XAML: i:Interaction.Triggers).</summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }

        /// <summary>The element's behaviors, made on first use (XAML: i:Interaction.Behaviors).</summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }

        private static void OnCollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null) ((IAttachedObject)e.OldValue).Detach();
            if (e.NewValue != null) ((IAttachedObject)e.NewValue).Attach(d);
        }
    }

    /// <summary>
    /// A collection whose items are attached to the collection's object while they are in it.
    /// Being Freezables set on the element, the items bind against its DataContext.
    /// </summary>
    public abstract class AttachableCollection<T> : FreezableCollection<T>, IAttachedObject where T : DependencyObject, IAttachedObject
    {
        private readonly List<T> _attached = new List<T>();
        private DependencyObject _associatedObject;

        internal AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        public DependencyObject AssociatedObject
        {
            get { return _associatedObject; }
        }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == _associatedObject)
            {
                return;
            }
            if (_associatedObject != null)
            {
                throw new InvalidOperationException("The collection is already attached to another object.");
            }
            // Unlike the Blend SDK, which skips attaching while the element is in design mode,
            // this stub always attaches the collection and its items.
            _associatedObject = dependencyObject;
            OnCollectionChanged(this, null);
        }

        public void Detach()
        {
            _associatedObject = null;
            OnCollectionChanged(this, null);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var items = _associatedObject == null ? new List<T>() : this.ToList();
            foreach (var item in _attached.Except(items).ToList())
            {
                _attached.Remove(item);
                item.Detach();
            }
            // An item added twice is attached once and raises no error here, whereas the Blend SDK
            // throws InvalidOperationException for a duplicate item.
            foreach (var item in items.Except(_attached).ToList())
            {
                _attached.Add(item);
                item.Attach(_associatedObject);
            }
        }
    }

    public sealed class BehaviorCollection : AttachableCollection<Behavior>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new BehaviorCollection();
        }
    }

    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection();
        }
    }

    public sealed class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }
}
