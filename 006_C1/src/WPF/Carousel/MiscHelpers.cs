using System;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace C1.WPF.Carousel
{
    /// <summary>
    /// Misc helper functions
    /// </summary>
    internal static class MiscHelpers
    {
        /// <summary>
        /// These are the part names that the standard ScrollViewer template gives its scroll bars.
        /// A custom template that uses other names makes the lookup below return null.
        /// </summary>
        public const string ScrollViewerVertScrollBarName = "PART_VerticalScrollBar";
        public const string ScrollViewerHorzScrollBarName = "PART_HorizontalScrollBar";

        /// <summary>
        /// Find a parent object of the given type from an object
        /// </summary>
        /// <param name="forObject">The object to start the search from</param>
        /// <param name="exactMatch">false to enable parent to be subclass of the given types, true to only match exact types</param>
        /// <param name="types">The type of object to look for</param>
        /// <returns>The parent object being searched</returns>
        public static DependencyObject FindParentOfType(DependencyObject forObject, bool exactMatch, params Type[] types)
        {
            // A null start object, or no types to look for, yields null. It does not throw.
            if(null == forObject || null == types || 0 == types.Length)
            {
                return null;
            }

            // When exactMatch is false, a parent whose type derives from or implements a requested
            // type also matches.
            bool checkType = !exactMatch;

            // Find parent
            for(DependencyObject parent = VisualTreeHelper.GetParent(forObject); null != parent; parent = VisualTreeHelper.GetParent(parent))
            {
                Type parentType = parent.GetType();

                foreach(Type type in types)
                {
                    // The first ancestor that matches any of the types wins, so the order of the
                    // types does not matter. Only nearness to forObject does.
                    if(type.Equals(parentType) || checkType && type.IsAssignableFrom(parentType))
                    {
                        return parent;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Use template query to find the scroll bars in scrollviewer
        /// </summary>
        /// <param name="viewer">The scrollviewer to look for scrollbar in</param>
        /// <param name="isVertical">True for vertical scrollbar, false for horizontal scrollbar</param>
        /// <returns>The scrollbar</returns>
        public static ScrollBar GetScrollViewerScrollBar(ScrollViewer viewer, bool isVertical)
        {
            // FindName needs the template and the templated parent. Without a template there is
            // nothing to search.
            if(null == viewer || null == viewer.Template)
            {
                return null;
            }
            string scrollBarName = isVertical ? ScrollViewerVertScrollBarName : ScrollViewerHorzScrollBarName;

            // The result is null if the template has not been applied yet or if the named part is
            // not a ScrollBar.
            return viewer.Template.FindName(scrollBarName, viewer) as ScrollBar;
        }

        /// <summary>
        /// Determines whether dependency property of a dependency object is in its default value.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="prop"></param>
        /// <returns></returns>
        public static bool IsDefaultValue(DependencyObject obj, DependencyProperty prop)
        {
            // Only the base value source is checked. A value that is currently animated or coerced
            // still counts as default when its base comes from the property metadata.
            return DependencyPropertyHelper.GetValueSource(obj, prop).BaseValueSource 
                == BaseValueSource.Default;
        }

        public static bool IsKeyboardFocusWithin(UIElement element)
        {
            return element.IsKeyboardFocusWithin;
        }
    }
}
