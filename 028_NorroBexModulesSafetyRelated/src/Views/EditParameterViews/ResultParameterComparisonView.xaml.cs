/*
 * Dialog showing parameter comparison results. The constructor resolves the view model and sets it
 * as the data context. Callers supply rows through the write-only DataList property, and OK simply
 * closes the window. Nothing here sets DialogResult.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// ResultParameterComparisonView.xaml の相互作用ロジック
    /// </summary>
    public partial class ResultParameterComparisonView : Window, IResultParameterComparisonView
    {
        // ViewModel
        readonly private IResultParameterComparisonViewModel _Viewmodel;
 
        /// <summary>
        /// ResultParameterComparisonSimpleView初期化　ID付きオーバーロードからコンストラクタ
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public ResultParameterComparisonView(IUnityContainer container)
        {
            _Viewmodel = container.Resolve<IResultParameterComparisonViewModel>();
            DataContext = _Viewmodel;
            
            InitializeComponent();
        }

        /// <summary>
        /// OKButtonが押された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKBtnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// データセット
        /// </summary>
        public ObservableCollection<ParameterCompareDataGridDetail> DataList
        {
            set
            {
                // Rows go straight to the ParameterList grid's ItemsSource rather than through the
                // view model, so the grid follows later adds and removes on this collection; null
                // empties it.
                this.ParameterList.ItemsSource = value;
            }
        }
    } 
}
