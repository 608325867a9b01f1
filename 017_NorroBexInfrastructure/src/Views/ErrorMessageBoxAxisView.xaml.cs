/*
 * User control that resolves its IErrorMessageBoxAxisViewModel from the Unity container passed to
 * the constructor and uses it as DataContext.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System.Windows.Controls;


namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// ErrorMessageBoxAxisView.xaml の相互作用ロジック
    /// </summary>
    public partial class ErrorMessageBoxAxisView : UserControl, IErrorMessageBoxAxisView
    {
        /// <summary>
        /// DIコンテナ
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// ErrorMessageWindow内に組み込まれたUC用のViewmodel
        /// ErrorMessageWindow画面でセットされたAxisクラス情報より表示内容を描画する
        /// </summary>
        private readonly IErrorMessageBoxAxisViewModel _viewmodel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public ErrorMessageBoxAxisView(IUnityContainer container) : base()
        {
            _container = container;

            //UC用ViewModelを生成
            _viewmodel = _container.Resolve<IErrorMessageBoxAxisViewModel>();

            // DataContext is assigned before InitializeComponent, so the XAML bindings find the
            // resolved view model as soon as they are created.
            DataContext = _viewmodel;

            // 画面描画
            InitializeComponent();
        }
    }
}
