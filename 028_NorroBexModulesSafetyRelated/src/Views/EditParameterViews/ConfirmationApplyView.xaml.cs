/*
 * Dialog that lists parameter mismatches and reports whether to apply them. The constructor
 * resolves the view model and makes it the data context. Callers push rows through the write-only
 * DataList property straight into the ParameterList grid. Whatever closes the window, the Closing
 * handler copies the view model's apply flag into DialogResult, so ShowDialog returns that flag
 * rather than a value chosen by a button.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// ConfirmationApplyView.xaml の相互作用ロジック
    /// </summary>
    public partial class ConfirmationApplyView : Window, IConfirmationApplyView
    {
        // ViewModel
        readonly private IConfirmationApplyViewModel _Viewmodel;
 
        /// <summary>
        /// ConfirmationApplyView初期化
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public ConfirmationApplyView(IUnityContainer container)
        {
            _Viewmodel = container.Resolve<IConfirmationApplyViewModel>();
            DataContext = _Viewmodel;
            
            InitializeComponent();
        }

        /// <summary>
        /// データセット
        /// </summary>
        public ObservableCollection<ParameterDisagreementCompareDataGridDetail> DataList
        {
            set
            {
                // Rows bypass the view model and go straight to the grid; assigning null empties
                // the grid.
                this.ParameterList.ItemsSource = value;
            }
        }
        
        /// <summary>
        /// ウィンドウが閉じられた場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 終了時にイベントを戻す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Setting DialogResult is only allowed on a window opened with ShowDialog; WPF throws
            // InvalidOperationException on a modeless window.
            DialogResult = _Viewmodel.GetApplyFlag();
        }
        
        /// <summary>
        /// OKButtonが押された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKBtnClick(object sender, RoutedEventArgs e)
        {
            // OK only closes the window; the returned result is decided in Window_Closing.
            Close();
        }
    }
}
