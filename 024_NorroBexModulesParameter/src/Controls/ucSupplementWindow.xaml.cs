/*
 * Window that binds directly to a caller-supplied collection of supplement items, stays out of the
 * taskbar and can be dragged with the left mouse button.
 */
using NorroBex.Modules.Parameter.DataItem;
using System.Collections.ObjectModel;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
  /// <summary>
  /// ucSupplementWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class ucSupplementWindow : Window
  {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ucSupplementWindow(ObservableCollection<ItemSupplementWindow> item)
    {
      InitializeComponent();
      this.DataContext = item;
      this.ShowInTaskbar = false;//US9502-168
      this.MouseLeftButtonDown += (sender, e) =>DragMove();
    }
  }
}
