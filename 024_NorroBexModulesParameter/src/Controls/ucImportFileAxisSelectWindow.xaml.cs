using System;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// ファイル取込 軸選択ダイアログ
    /// </summary>
    public partial class ucImportFileAxisSelectWindow : Window, IDisposable
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inputVM"></param>
        public ucImportFileAxisSelectWindow(ucImportFileAxisSelectWindowViewModel inputVM)
        {
            //ViewModel作成
            this.ImportFileAxisSelectWinVM = inputVM;
            // The view model becomes the DataContext before the XAML loads, so bindings in the
            // dialog find it when they are created.
            this.InitializeComponent();

        }    //public ucImportFileAxisSelectWindow(ucImportFileAxisSelectWindowViewModel inputVM)

        #endregion

        #region Properties

        /// <summary>
        /// ウィンドウビューモデルを取得する。
        /// </summary>
        internal ucImportFileAxisSelectWindowViewModel ImportFileAxisSelectWinVM
        {
            // Null when DataContext is empty or holds another type, including after Dispose.
            get => this.DataContext as ucImportFileAxisSelectWindowViewModel;
            set => this.DataContext = value;
        }    //internal ucImportFileAxisSelectWindowViewModel ImportFileAxisSelectWinVM

        #endregion

        #region Dispose
        /// <summary>
        /// IDisposableのDisposeメソッド。
        /// </summary>
        public void Dispose()
        {
            // Disposes the view model and clears DataContext. A second call finds null and does
            // nothing.
            this.ImportFileAxisSelectWinVM?.Dispose();
            this.ImportFileAxisSelectWinVM = null;
        }    //public void Dispose()

        #endregion

    }    //public partial class ucImportFileAxisSelectWindow : Window
}
