/*
 * Shows a list of ItemCommitDisp entries in a window whose DataContext is a view model resolved
 * from the Unity container. The caller supplies the list through the DataList setter, which binds
 * it straight to the NonConformanceParameterList grid.
 */
#region Namespaces

using System.Collections.ObjectModel;
using Microsoft.Practices.Unity;

using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

#endregion

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// 安全関連プロパティ メイン画面:確認非コンフォーマンスビュー
    /// </summary>
    public partial class ConfirmationNonConformanceView : System.Windows.Window, IConfirmationNonConformanceView
    {
        #region フィールド

        //! ViewModel
        private readonly IConfirmationNonConformanceViewModel _Viewmodel;
        #endregion

        #region コンストラクタ

        public ConfirmationNonConformanceView(IUnityContainer container)
        {
            // Resolving and assigning DataContext before InitializeComponent lets the XAML
            // bindings find the view model on first evaluation.
            _Viewmodel = container.Resolve<IConfirmationNonConformanceViewModel>();
            DataContext = _Viewmodel;
            InitializeComponent();
        }
        #endregion


        #region プロパティ
        /// <summary>
        /// 確定コミットリスト
        /// </summary>
        public ObservableCollection<ItemCommitDisp> DataList
        {
            set
            {
                // Each assignment swaps the whole ItemsSource; the view keeps no reference to the
                // collection.
                NonConformanceParameterList.ItemsSource = value;
            }
        }
        #endregion
    }
}
