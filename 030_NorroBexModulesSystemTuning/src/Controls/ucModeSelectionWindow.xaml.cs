/*
 * Window for the mode-selection child screen. Its ViewModel lives in DataContext and is reached
 * through ModeSelectionWindowVM. Pressing the left mouse button anywhere on the window starts a
 * drag-move, and Dispose only clears the DataContext.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// モード選択画面子画面のコントロールのコードビハインド。
    /// </summary>
    public partial class ucModeSelectionWindow : Window, IDisposable
    {
        #region 初期化

        /// <summary>
        /// Windowクラスのインスタンスを初期化する
        /// </summary>
        public ucModeSelectionWindow()
        {
            InitializeComponent();
        }

        #endregion 初期化

        #region プロパティ

        /// <summary>
        /// 受信側ViewModelを返却する
        /// </summary>
        internal ucModeSelectionWindowViewModel ModeSelectionWindowVM
        {
            // Returns null when DataContext is unset or holds another type.
            get { return this.DataContext as ucModeSelectionWindowViewModel; }
            set { this.DataContext = value; }
        }
        #endregion プロパティ

        #region ウィンドウ領域クリック時
        /// <summary>
        /// ウィンドウ領域クリック時にウィンドウをドラッグ移動する
        /// </summary>
        /// <param name="sender">モード選択ウィンドウ</param>
        /// <param name="e">イベント引数</param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, which holds inside this
            // MouseLeftButtonDown handler. The call returns only when the button is released.
            this.DragMove();
            return;
        }
        #endregion ウィンドウ領域クリック時

        #region コントロールのリソースを解放

        /// <summary>
        /// コントロールのリソースを解放する
        /// </summary>
        public void Dispose()
        {
            // Clearing DataContext detaches the window's bindings from its ViewModel.
            ModeSelectionWindowVM = null;
        }

        #endregion コントロールのリソースを解放
    }
}
