using System;
using Microsoft.Practices.Unity;
using NorroBex.Interfaces;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Properties;
using System.Windows.Controls;

namespace NorroBex.Views
{
  /// <summary>
  /// HomeView.xaml の相互作用ロジック
  /// </summary>
  public partial class HomeView : UserControl, ISwView, IDisposable, IHelpParameter
  {
    #region フィールド
    /// <summary>
    /// <see cref="IDisposable"/>が実行済みかどうかを保持する
    /// </summary>
    private bool _disposed;

    /// <summary>
    /// Viewに付け替える予定のViewModel
    /// </summary>
    private IHomeViewModel _viewModel;

    private bool _nextFind = false;
    private string _helpFileName = "0297";
    private string _helpIdName = "ID10306";
    #endregion

    #region プロパティ
    /// <summary>
    /// Title
    /// </summary>
    public string Title
    {
      // The title is read from resources on each call, so it follows the current UI culture.
      get { return Properties.Resources.HomeTitle; }
    }

    /// <summary>
    /// Docking位置
    /// 未定義("")はフローティング
    /// </summary>
    public string DockPosition
    {
      get { return ""; }
    }

    /// <summary>
    /// ヘルプファイル名を取得・設定します
    /// </summary>
    public string HelpFileName
    {
      get { return _helpFileName; }
      set { _helpFileName = value; }
    }

    /// <summary>
    /// ヘルプID名を取得・設定します
    /// </summary>
    public string HelpIdName
    {
      get { return _helpIdName; }
      set { _helpIdName = value; }
    }

    /// <summary>
    /// ヘルパーホットキーに指定された場合に次候補検索を行う場合はtrue
    /// </summary>
    public bool NextFind
    {
      get { return _nextFind; }
      set { _nextFind = value; }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// <remarks>このViewのDataContextにDIコンテナから<see cref="IHomeViewModel"/>を
    /// インスタンス化したものをセットし、InitializeComponent()を実行している。</remarks>
    /// </summary>
    /// <param name="container">コンテナ</param>
    public HomeView(IUnityContainer container)
    {
      // The view model is also kept in a field, so Dispose can release it regardless of
      // DataContext.
      _viewModel = container.Resolve<IHomeViewModel>();
      DataContext = _viewModel;
      this.InitializeComponent();
    }
    #endregion

    #region 関数定義
    /// <summary>
    /// ListItemのSelectイベントハンドラ
    /// </summary>
    private void ListItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      //メニューを選択したら選択解除
      ListItem.SelectedIndex = -1;
    }
    /// <summary>
    /// ListMenuのSelectイベントハンドラ
    /// </summary>
    private void ListMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      //メニューを選択したら選択解除
      ListMenu.SelectedIndex = -1;
    }
    #endregion

    #region IDisposableの実装
    //sealedクラスで無い限りこのように記述する
    //派生クラスは基底クラスの開放処理を参照することで移植性が向上する
    /// <summary>
    /// 使用したリソースを開放する
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing)
    {
      // The flag is set first, so a second Dispose or a later finalizer does nothing.
      if (!_disposed) {
        _disposed = true;
        // This runs only on explicit Dispose. From the finalizer, the view model may already be
        // finalized, so it is not touched.
        if (disposing)
        {
          //使用したリソースを別クラスで開放処理をしている場合は
          //以下のメソッドを記述して開放処理を行う
          _viewModel.Dispose();
          _viewModel = null;

          //バインドされているDataContextの参照を開除した後でクラスを破棄した方が安全とされている
          //bindされているバインディングエラーが発生するのを防止
          DataContext = null;
        }
      }
    }

    /// <summary>
    /// デストラクタ
    /// 仕様上、ガベージコレクションが発生するまで呼び出しが遅延する
    /// </summary>
    ~HomeView()
    {
      // Passing false means nothing managed is released from the finalizer thread.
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
      // After explicit disposal, the finalizer has nothing left to do, so it is suppressed.
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
