using System;
using Microsoft.Practices.Unity;
using NorroBex.Interfaces;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.ViewModels;
using NorroBex.Properties;
using System.Windows.Controls;
using System.Windows;

namespace NorroBex.Views
{
  /// <summary>
  /// LangSettingView.xaml の相互作用ロジック
  /// </summary>
  public partial class LangSettingView : UserControl, ISwView, IDisposable
  {
    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// <remarks>このViewのDataContextにDIコンテナから<see cref="ILangSettingViewModel"/>を
    /// インスタンス化したものをセットし、InitializeComponent()を実行している。</remarks>
    /// </summary>
    /// <param name="container">コンテナ</param>
    public LangSettingView(IUnityContainer container)
    {
      // The view model is kept in a field, so Dispose can release it after bindings stop using it.
      _viewModel = container.Resolve<ILangSettingViewModel>();
      DataContext = _viewModel;
      this.InitializeComponent();
    }
    #endregion

    #region プロパティ
    /// <summary>
    /// Title
    /// </summary>
    public string Title
    {
      // The title is read from resources on each call, so it follows the current UI culture.
      get { return Properties.Resources.LangSettingTitle; }
    }

    /// <summary>
    /// Docking位置
    /// 未定義("")はフローティング
    /// </summary>
    public string DockPosition
    {
      get { return ""; }
    }
    #endregion

    #region フィールド
    /// <summary>
    /// <see cref="IDisposable"/>が実行済みかどうかを保持する
    /// </summary>
    private bool _disposed;

    /// <summary>
    /// Viewに付け替える予定のViewModel
    /// </summary>
    private ILangSettingViewModel _viewModel;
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
      if (!_disposed) {
        // Setting the flag before any release makes repeated Dispose calls harmless.
        _disposed = true;
        // Managed objects are touched only on explicit Dispose, never from the finalizer.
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
    ~LangSettingView()
    {
      // Passing false skips the view model, which may already be finalized.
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
      // Suppressing finalization avoids a second pass through Dispose(false).
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
