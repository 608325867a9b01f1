/*
 * A window that shows a caller-supplied collection of supplement items as its DataContext. It
 * stays off the taskbar and moves when dragged with the left mouse button.
 */
using System.Collections.ObjectModel;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucSupplementWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucSupplementWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item"></param>
        public ucSupplementWindow(ObservableCollection<ItemSupplementWindow> item)
        {
            InitializeComponent();
            // The caller's ObservableCollection is bound as is, so items the caller adds or
            // removes later appear in the window.
            this.DataContext = item;
            this.ShowInTaskbar = false;

            this.MouseLeftButtonDown += (sender, e) => this.DragMove();

        }
    }
}
