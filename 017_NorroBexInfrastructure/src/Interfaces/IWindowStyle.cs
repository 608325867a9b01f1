/*
 * Repeats ISwView's read-only Title, Height, Width and DockPosition and its settable DataContext,
 * and adds SetWindowStyle, which takes a view as object and returns a WPF Window.
 */
using System.Windows;

namespace NorroBex.Infrastructure.Interfaces
{
    public interface IWindowStyle
    {
        /// <summary>
        /// Viewのタイトルバーに表示する名称
        /// </summary>
        string Title
        {
            get;
        }

        /// <summary>
        /// Viewの高さ
        /// </summary>
        double Height
        {
            get;
        }

        /// <summary>
        /// Viewの幅
        /// </summary>
        double Width
        {
            get;
        }

        /// <summary>
        /// Viewのウインドウの置き場所
        /// </summary>
        string DockPosition
        {
            get;
        }

        /// <summary>
        /// Viewに表示するデータ
        /// </summary>
        object DataContext
        {
            get;
            set;
        }

        /// <summary>
        /// The view is typed as object, so any value compiles here.
        /// </summary>
        Window SetWindowStyle(object view);
    }
}
