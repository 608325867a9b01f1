/*
 * Presents the parameters that differ between two sets in a window and returns the view model's
 * apply decision as the dialog result. The caller fills the ParameterList grid through the
 * DataList setter. Pressing the OK button only closes the window. Window_Closing then copies
 * GetApplyFlag into DialogResult, so the result depends on the view model's state, whichever way
 * the window is closed.
 */
#region Namespaces

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

using Microsoft.Practices.Unity;

using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;

#endregion

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// 安全関連プロパティ メイン画面:結果パラメータすり合わせ画面クラス
    /// </summary>
    public partial class ResultParameterDisagreementComparisonView : Window, IResultParameterDisagreementComparisonView
    {
        #region フィールド

        //! ViewModel
        private readonly IResultParameterDisagreementComparisonViewModel _Viewmodel;

        #endregion

        #region コンストラクタ
        public ResultParameterDisagreementComparisonView(IUnityContainer container)
        {
            // The view model becomes DataContext before InitializeComponent, so bindings resolve
            // against it from the start.
            _Viewmodel = container.Resolve<IResultParameterDisagreementComparisonViewModel>();
            DataContext = _Viewmodel;
            InitializeComponent();
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// 相違点のあるパラメータのリスト
        /// </summary>
        // リストの数が減る場合は設定しなおす必要があるのでsetを作る
        public ObservableCollection<ParameterDisagreementCompareDataGridDetail> DataList
        {
            set { ParameterList.ItemsSource = value; }
        }
        #endregion
        #region イベント
        //-----------------------------------------------------------------
        //! <summary>
        //! 画面クローズイベント
        //! </summary>
        //! <remarks>
        //! 親コンテナ(Window)を終了したタイミングで処理を行います。
        //! </remarks>
        //-----------------------------------------------------------------
        private void Window_Closed(object sender, EventArgs e)
        {
        }

        //-----------------------------------------------------------------
        //! <summary>
        //! 親コンテナ(Window)終了イベント
        //! </summary>
        //! <param name="sender">Window</param>
        //! <param name="e">イベント</param>
        //-----------------------------------------------------------------
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Every close path ends here, whether through OK or the title bar. Assigning
            // DialogResult is allowed only when the window was opened with ShowDialog.
            DialogResult = _Viewmodel.GetApplyFlag();
        }

        //-----------------------------------------------------------------
        //! <summary>
        //! ✓ボタン押下イベント
        //! </summary>
        //! <param name="sender">Button</param>
        //! <param name="e">イベント情報</param>
        //-----------------------------------------------------------------
        private void OKBtnClick(object sender, RoutedEventArgs e)
        {
            // The button sets no result itself; Close raises Closing, and Window_Closing supplies
            // the dialog result.
            Close();
        }
        #endregion
    }

}
