/*
 * A user control showing two C1FlexGrid grids, with an ISupportModelViewModel from the Unity
 * container as its DataContext. SetWindowStyle wraps a view in a DialogWindow that has no minimize
 * or maximize box and is sized from constants plus system frame metrics. Closing that window calls
 * the view model's DispEndMessage. Dispose releases the view model and clears the DataContext only
 * once. The grid handlers cancel column resizes and refit row heights on load, on column resize
 * and on size change.
 */
using System;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using Microsoft.Practices.Unity;
using C1.WPF.FlexGrid;
using System.Windows;
using System.ComponentModel;
using NorroBex.Views;
using System.Windows.Controls;

namespace NorroBex.Views
{
  /// <summary>
  /// SupportModelView.xaml の相互作用ロジック
  /// </summary>
  public partial class SupportModelView : UserControl, IWindowStyle, IDisposable
  {
    #region 定数
    //最小化窓の高さ
    private const double WinodwHeight = 550;
    //最小化窓の幅
    private const double WinodwWidth = 900;
    #endregion

    #region プロパティ
    /// <summary>
    /// タイトル
    /// </summary>
    public string Title
    {
      get { return Properties.Resources.SupportModelTitle; }
    }

    /// <summary>
    /// Docking位置
    /// </summary>
    public string DockPosition
    {
      get { return ""; }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="container"></param>
    public SupportModelView(IUnityContainer container)
    {
      // The view model is kept in a field as well as the DataContext, because window_Closing and
      // Dispose call it through the field.
      _viewModel = container.Resolve<ISupportModelViewModel>();
      this.DataContext = _viewModel;

      InitializeComponent();
    }
    #endregion

    #region 関数
    public Window SetWindowStyle(object view)
    {
      // DISABLE_NINMAX makes DialogWindow clear both the minimize and maximize boxes when its
      // template is applied. FindResource throws if the key is missing, and the `as` cast yields
      // null if the resource is not a Style.
      Window dlgWindow = new DialogWindow(DialogWindow.DialogWindowStyle.DISABLE_NINMAX)
      {
        Content = view,
        Style = Application.Current.FindResource("DialogResizeWindowStyle") as Style
      };
      // Each close attempt on the dialog reaches the view model. The handler never sets Cancel, so
      // closing is not blocked here.
      dlgWindow.Closing += new CancelEventHandler(window_Closing);



      dlgWindow.Title = Title;
      // The content size is enlarged to fit the frame. For example, a caption height of 23 and a
      // border width of 4 give a height of 550 + 23 + 16 = 589 and a width of 900 + 16 = 916.
      dlgWindow.Height = WinodwHeight + SystemParameters.CaptionHeight +
        SystemParameters.ResizeFrameVerticalBorderWidth * 4;
      dlgWindow.Width = WinodwWidth + SystemParameters.ResizeFrameVerticalBorderWidth * 4;
      return dlgWindow;
    }
    #endregion

    #region イベント
    void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      _viewModel.DispEndMessage();
    }
    #endregion

    #region フィールド
    /// <summary>
    /// Viewに付け替える予定のViewModel
    /// </summary>
    private ISupportModelViewModel _viewModel;

    /// <summary>
    /// <see cref="IDisposable"/>が実行済みかどうかを保持する
    /// </summary>
    private bool _disposed;
    #endregion

    #region IDisposableの実装
    protected virtual void Dispose(bool disposing)
    {
      // The flag is set before cleanup, so a second call does nothing even if the first call threw
      // partway through.
      if (!_disposed)
      {
        _disposed = true;
        // Only an explicit Dispose touches the view model. The finalizer path passes false, so no
        // managed objects are used from the finalizer.
        if (disposing)
        {
          //使用したリソースを別クラスで開放処理をしている場合は
          //以下のメソッドを記述して開放処理を行う
          _viewModel.Dispose();
          _viewModel = null;

          //バインドされているDataContextの参照を開除した後でクラスを破棄した方が安全とされている
          //bindされているバインディングエラーが発生するのを防止
          this.DataContext = null;
        }
      }
    }

    /// <summary>
    /// デストラクタ
    /// 仕様上、ガベージコレクションが発生するまで呼び出しが遅延する
    /// </summary>
    ~SupportModelView()
    {
      Dispose(false);
    }

    /// <summary>
    /// Garbage collectionが自動的に実行される前に、
    /// このインスタンスが使用しているリソースを開放するのはこちらのメソッド
    /// <remarks>このメソッドが呼ばれる前にGCが実行された場合はデストラクタが実行される
    /// </remarks>
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // After an explicit dispose, the finalizer is suppressed so Dispose(false) does not run
      // later.
      GC.SuppressFinalize(this);
    }
    #endregion

    private void onHeaderMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Marking the double click as handled stops further handlers on its route from treating it
      // as unhandled.
      e.Handled = true;
    }

    #region C1FlexGridの事前定義
    /// <summary>
    /// メッセージロググリッドの自動サイズ変更不可イベントハンドラ
    /// </summary>
    private void logMessageGrid_ResizedColumn(object sender, CellRangeEventArgs e)
    {
      //自動サイズ変更不可
      e.Cancel = true;

      //行の高さ調整
      AutoSizeRow(logMessageGrid);
    }

    /// <summary>
    /// メッセージロググリッドのロード時
    /// </summary>
    private void logMessageGrid_Loaded(object sender, RoutedEventArgs e)
    {
      // The event is marked handled, and rows are fitted once the grid first loads.
      e.Handled = true;

      //行の高さ調整
      AutoSizeRow(logMessageGrid);
    }

    /// <summary>
    /// グリッドの行サイズの自動調整
    /// </summary>
    /// <param name="grid">行のグリッド</param>
    private void AutoSizeRow(C1FlexGrid grid)
    {
      // A grid with no rows is skipped, because Rows.Count - 1 would be -1. Otherwise the rows
      // from 0 through the last are sized, and UpdateLayout applies the new heights immediately.
      if(0 < grid.Rows.Count) {
        grid.AutoSizeRows(0, grid.Rows.Count - 1, 0, true);
        grid.UpdateLayout();
      }
    }

    /// <summary>
    /// SupportModelView_SizeChanged
    /// </summary>
    private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // A size change refits rows in both grids, not only the one that raised the event.
      e.Handled = true;

      //行の高さ調整
      AutoSizeRow(dataDetailGrid);
      AutoSizeRow(logMessageGrid);
    }

    /// <summary>
    /// データ情報グリッドの自動サイズ変更不可イベントハンドラ
    /// </summary>
    private void dataDetailGrid_ResizedColumn(object sender, CellRangeEventArgs e)
    {
      //自動サイズ変更不可
      e.Cancel = true;

      //行の高さ調整
      AutoSizeRow(dataDetailGrid);
    }

    #endregion
  }
}
