/*
 * Window that shows supplement items. The collection passed to the constructor becomes the
 * DataContext directly, the window stays off the taskbar, and dragging with the left mouse button
 * moves it.
 */
using System.Windows;
using System.Collections.ObjectModel;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.TableEdit.Controls
{
    /// <summary>補足情報ウィンドウ</summary>
    public partial class ucSupplementWindow : Window
    {
        /// <summary>コンストラクタ</summary>
        public ucSupplementWindow(ObservableCollection<DataItem.ItemSupplementWindow> item)
        {
            InitializeComponent();

            // DataContextにデータ設定
            DataContext = item;

            //タスクバーを非表示に設定
            ShowInTaskbar = false;

            // ウィンドウ移動Event
            this.MouseLeftButtonDown += (sender, e) => DragMove();

        }

    }
}
