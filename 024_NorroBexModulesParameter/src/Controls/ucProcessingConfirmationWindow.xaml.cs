/*
 * Window for a processing confirmation message. The caller supplies its view model through a typed
 * property that wraps DataContext, the user can drag the window with the left mouse button, and
 * Dispose detaches the view model.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
  /// <summary>
  /// ucProcessingConfirmationWindow.xaml の相互作用ロジック
  /// </summary>
  public partial class ucProcessingConfirmationWindow : Window, IDisposable
  {
    public ucProcessingConfirmationWindow()
    {
      InitializeComponent();
    }

    /// <summary>アクセスしやすいように、DataContext を型付きのプロパティとして定義する。</summary>
    internal ProcessingConfirmationWindowViewModel ProcessingConfirmationWindowVM
    {
      get { return this.DataContext as ProcessingConfirmationWindowViewModel; }
      set { this.DataContext = value; }
    }

    private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      DragMove();
    }

    #region [メッセージ表示部品の破棄]
    public void Dispose()
    {
      // Setting the property to null clears DataContext, which drops the window's bindings to the
      // view model.
      this.ProcessingConfirmationWindowVM = null;
    }
    #endregion
  }
}
