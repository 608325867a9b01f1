/*
 * Window code-behind for the cell menu. The constructor makes a CellMenuWindowViewModel from the
 * resource service and sets it as the DataContext. It keeps the window off the taskbar and moves
 * the window by dragging with the left mouse button. CellMenuWindowVM exposes that context through
 * ICellMenuWindowViewModel.
 */
using NorroBex.Infrastructure.Interfaces;
using System.Windows;

namespace NorroBex.Modules.TableEdit.Controls
{
    /// <summary>セルメニューコンテキストウィンドウコントロール</summary>
    public partial class ucCellMenuWindow : Window
    {
        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public ucCellMenuWindow(IResourceService resourceService)
        {
            // Assigned before InitializeComponent, so elements created while the XAML loads
            // already inherit this view model.
            this.DataContext = new CellMenuWindowViewModel(resourceService);
            InitializeComponent();

            //タスクバーを非表示に設定
            ShowInTaskbar = false;

            // ウィンドウ移動
            this.MouseLeftButtonDown += (sender, e) => DragMove();
        }

        /// <summary>セルメニュー出力画面コントロールのビューモデルを参照します。</summary>
        internal ICellMenuWindowViewModel CellMenuWindowVM
        {
            // The as-cast yields null if DataContext is later replaced by an object that does not
            // implement ICellMenuWindowViewModel.
            get { return this.DataContext as ICellMenuWindowViewModel; }
        }
        #endregion

    }
}
