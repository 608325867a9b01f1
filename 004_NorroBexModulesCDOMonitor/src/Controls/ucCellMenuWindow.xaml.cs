/*
 * A window whose data context is a cell menu view model built from the given resource service. The
 * window stays off the taskbar, and the user can move it by dragging with the left mouse button.
 */
using NorroBex.Infrastructure.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucCellMenuWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucCellMenuWindow : System.Windows.Window
    {
        #region プロパティ
        internal ICellMenuWindowViewModel CellMenuWindowVM
        {
            // Yields null if DataContext has been replaced by an object that does not implement
            // the interface.
            get { return this.DataContext as ICellMenuWindowViewModel; }
        }
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="resourceService"></param>
        public ucCellMenuWindow(IResourceService resourceService)
        {
            this.DataContext = new CellMenuWindowViewModel(resourceService);
            InitializeComponent();
            this.ShowInTaskbar = false;
            // DragMove runs on each left-button press that reaches the window, so dragging on any
            // part that does not handle the press itself moves the window.
            this.MouseLeftButtonDown += (sender, e) => this.DragMove();
        }
        #endregion
    }
}
