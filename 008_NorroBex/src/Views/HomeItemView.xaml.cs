/*
 * A user control whose DataContext is an IHomeItemViewModel resolved from the Unity container. It
 * also carries help parameters: a file name, an ID name and a next-find flag. These are plain
 * settable properties with fixed defaults.
 */
using NorroBex.Interfaces;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace NorroBex.Views
{
  /// <summary>
  /// HomeItemView.xaml の相互作用ロジック
  /// </summary>
  public partial class HomeItemView : UserControl, IHomeItemView, IHelpParameter
  {
    /// <summary>
    /// The default is false, so a help hotkey does not search for the next candidate unless a
    /// caller sets this.
    /// </summary>
    private bool _nextFind = false;
    private string _helpFileName = "0297";
    private string _helpIdName = "ID10306";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HomeItemView(IUnityContainer container)
    {
      // The view model is assigned before InitializeComponent, so bindings declared in the XAML
      // already have their source when the component is built.
      DataContext = container.Resolve<IHomeItemViewModel>();
      this.InitializeComponent();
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
  }
}
