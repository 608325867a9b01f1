/*
 * Creates a small menu window with its own cell menu view model built from the given resource
 * service, keeps it out of the taskbar and lets the user drag it.
 */
using NorroBex.Infrastructure.Interfaces;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
  /// <summary>
  /// ucCellMenuWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class ucCellMenuWindow : Window
  {
    /// <summary>アクセスしやすいように、DataContext を型付きのプロパティとして定義する。</summary>
    internal ICellMenuWindowViewModel CellMenuWindowVM
    {
      // Returns null when DataContext has been replaced by an object that does not implement the
      // interface.
      get { return this.DataContext as ICellMenuWindowViewModel; }
    }
    
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="resourceService"></param>
    public ucCellMenuWindow(IResourceService resourceService)
    {
      this.DataContext = new CellMenuWindowViewModel(resourceService);
      InitializeComponent();
      this.ShowInTaskbar = false;
      this.MouseLeftButtonDown += (sender, e) => DragMove();
    }

  }
}
