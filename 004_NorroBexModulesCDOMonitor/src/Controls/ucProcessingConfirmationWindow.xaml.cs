/*
 * Code-behind for a processing confirmation window whose DataContext is exposed as a typed view
 * model. The user can drag the window with the left mouse button, and Dispose drops the view model
 * reference by clearing DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucProcessingConfirmationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucProcessingConfirmationWindow : System.Windows.Window, IDisposable
    {
        #region 変数

        #endregion

        #region プロパティ
        internal ProcessingConfirmationWindowViewModel ProcessingConfirmationWindowVM
        {
            // Returns null when DataContext holds any other type. The setter writes DataContext
            // directly, so the window's bindings switch to whatever value is assigned, including
            // null.
            get { return this.DataContext as ProcessingConfirmationWindowViewModel; }
            set { this.DataContext = value; }
        }
        #endregion
        #region コンストラクター・デストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        public ucProcessingConfirmationWindow()
        {
            InitializeComponent();
        }
        #region イベント・デリゲート
        #endregion
        #region パブリックメソッド
        #endregion
        #region プライベートメソッド
        #endregion
        #endregion
        #region イベント処理

        /// <summary>
        /// ウィンドウ左クリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, which holds while this
            // left-button-down handler runs.
            this.DragMove();
        }
        #endregion


        #region Dispose
        /// <summary>
        /// ViewModelの破棄
        /// </summary>
        public void Dispose()
        {

            // Dispose only clears the DataContext and does not call Dispose on the view model, so
            // the view model is still owned by whoever created it.
            this.ProcessingConfirmationWindowVM = null;

        }
        #endregion
    }
}
