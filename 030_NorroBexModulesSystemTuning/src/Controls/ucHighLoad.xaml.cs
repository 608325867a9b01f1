/*
 * Window for the high-load warning dialog. Its ViewModel lives in DataContext and is reached
 * through HighLoadWindowVM, and Dispose only clears that reference.
 */
using System.Windows;
using System;

namespace NorroBex.Modules.SystemTuning.Controls
{
	/// <summary>
    /// High負荷警告ダイアログコントロールのコードビハインド。
    /// </summary>
    public partial class ucHighLoad : Window, System.IDisposable
    {
        #region 初期化

        /// <summary>
        /// New
        /// High負荷警告ダイアログのインスタンスを初期化する。
        /// </summary>
        public ucHighLoad()
        {
            InitializeComponent();
        }

        #endregion 初期化

        #region プロパティ

        /// <summary>
        /// ViewModelを取得する
        /// </summary>
        internal ucHighLoadViewModel HighLoadWindowVM
        {
            // Returns null when DataContext is unset or holds some other type.
            get { return this.DataContext as ucHighLoadViewModel; }
            set { this.DataContext = value; }
        }

        #endregion プロパティ

        #region パブリックメソッド

        /// <summary>
        /// コントロールのリソースを破棄する。
        /// </summary>
        public void Dispose()
        {
            // Clearing DataContext detaches the dialog's bindings from the ViewModel.
            this.HighLoadWindowVM = null;
        }

        #endregion パブリックメソッド
    }
}
