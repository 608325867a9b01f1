/*
 * Shows the parameters about to be committed in a modal window and keeps its CheckBox disabled
 * until the user has brought the last row of the CommitParameterList grid into view. The caller
 * fills the grid through the detailList setter. Window_ContentRendered hooks the grid's
 * ScrollViewer and enables the box at once if the last row is already realized.
 * DataGrid_ScrollChanged handles the case where the user has to scroll first. When the window
 * closes, its dialog result comes from the view model, not from the box.
 */
#region Namespaces

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Practices.Unity;

using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;


#endregion

namespace NorroBex.Modules.SafetyRelated.Views.EditParameterViews
{
    /// <summary>
    /// 安全関連プロパティ メイン画面:確定コミットビュー
    /// </summary>
    public partial class ConfirmationCommitView : Window, IConfirmationCommitView
    {
        #region フィールド

        //! ViewModel
        private readonly IConfirmationCommitViewModel _Viewmodel;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The view model is resolved from the container and set as DataContext before
        /// InitializeComponent, so XAML bindings see it when they are first evaluated.
        /// </summary>
        public ConfirmationCommitView(IUnityContainer container)
        {
            _Viewmodel = container.Resolve<IConfirmationCommitViewModel>();
            DataContext = _Viewmodel;
            InitializeComponent();
        }
        #endregion



        #region プロパティ
        /// <summary>
        /// 確定コミットリスト
        /// </summary>
        public ObservableCollection<ItemCommitDisp> detailList
        {
            // Write-only: each assignment replaces the grid's ItemsSource with the new collection.
            set
            {
                CommitParameterList.ItemsSource = value;
            }
        }
        #endregion

        #region イベント

        //-----------------------------------------------------------------
        //! <summary>
        //! 親コンテナ(Window)を終了したタイミングで呼ばれるイベント
        //! </summary>
        //! <param name="sender">対象の要素のWindow</param>
        //! <param name="e">ルーティドイベントデータ</param>
        //-----------------------------------------------------------------
        private void Window_Closed(object sender, EventArgs e) { }

        //-----------------------------------------------------------------
        //! <summary>
        //! 親コンテナ(Window)が終了が呼ばれるタイミング
        //! </summary>
        //! <param name="sender">対象の要素のWindow</param>
        //! <param name="e">キャンセルのためのイベント</param>
        //-----------------------------------------------------------------
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Every close path, including the title-bar button, reports the view model's
            // GetConfirmationCommit value as the dialog result. WPF allows DialogResult to be
            // assigned only when the window was opened with ShowDialog.
            DialogResult = _Viewmodel.GetConfirmationCommit();
        }

        //-----------------------------------------------------------------
        //! <summary>
        //! 親コンテナ(Window)表示終了タイミング
        //! </summary>
        //! <param name="sender">対象の要素のWindow</param>
        //! <param name="e">EventArgsデータ</param>
        //-----------------------------------------------------------------
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // DataGrid最下行までスクロールされたかを確認するためScrollChangedイベントハンドラを追加
            // CommitParameterList の子要素を取得して ScrollViewer にキャスト
            ScrollViewer scrollViewer = ((Decorator)VisualTreeHelper.GetChild(CommitParameterList, 0)).Child as ScrollViewer;
            // Content is rendered once per window, so the handler is attached once; hooking the
            // ScrollViewer directly lets every vertical scroll trigger the last-row check.
            scrollViewer.ScrollChanged += new ScrollChangedEventHandler(DataGrid_ScrollChanged);
            // チェックボックス無効
            CheckBox.IsEnabled = false;
            // With virtualization, a row container exists only for rows realized near the
            // viewport. A non-null container for the last index therefore means the end of the
            // list is on screen. For example, with 5 items the check looks at index 4.
            var lastIndex = CommitParameterList.ItemContainerGenerator.Items.Count;
            DataGridRow row = CommitParameterList.ItemContainerGenerator.ContainerFromIndex(lastIndex - 1) as DataGridRow;
            // This covers a list short enough to fit without scrolling, where no ScrollChanged
            // with a vertical change would ever arrive.
            if (row != null)
            {
                // チェックボックスを有効にする
                CheckBox.IsEnabled = true;
            }
        }

        //-----------------------------------------------------------------
        //! <summary>
        //! DataGridスクロール変更イベント
        //! </summary>
        //! <param name="sender">ScrollViewer</param>
        //! <param name="e">スクロール変更時のデータ</param>
        //-----------------------------------------------------------------
        private void DataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // スクロールされ、かつチェックボックスが無効の場合に確認
            if (e.VerticalChange != 0 && !CheckBox.IsEnabled)
            {
                // 最下行が表示されたかを確認
                var lastIndex = CommitParameterList.ItemContainerGenerator.Items.Count;
                // Same last-row test as on first render. Nothing here disables the box again, so
                // once enabled it stays enabled.
                DataGridRow row = CommitParameterList.ItemContainerGenerator.ContainerFromIndex(lastIndex - 1) as DataGridRow;
                if (row != null)
                {
                    // チェックボックスを有効にする
                    CheckBox.IsEnabled = true;
                }
            }
        }

        #endregion
    }
}
