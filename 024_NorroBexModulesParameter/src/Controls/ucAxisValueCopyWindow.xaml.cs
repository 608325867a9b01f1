using System;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// ucAxisValueCopyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucAxisValueCopyWindow : Window, IDisposable
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inputVM"></param>
        public ucAxisValueCopyWindow(AxisValueCopyWindowViewModel inputVM)
        {
            //ViewModel作成
            this.AxisValueCopyVM = inputVM;
            // The view model receives this window only after InitializeComponent, so the named
            // controls already exist when it uses the reference.
            this.InitializeComponent();

            //プロパティにセット
            inputVM.ParentWindow = this;

        }    //public ucAxisValueCopyWindow(AxisValueCopyWindowViewModel inputVM)

        #endregion

        #region Properties

        /// <summary>
        /// ウィンドウビューモデルを取得する。
        /// </summary>
        internal AxisValueCopyWindowViewModel AxisValueCopyVM
        {
            // Null when DataContext is empty or holds another type.
            get => this.DataContext as AxisValueCopyWindowViewModel;
            set => this.DataContext = value;
        }    //internal AxisValueCopyWindowViewModel AxisValueCopyVM

        #endregion

        #region Dispose
        /// <summary>
        /// IDisposableのDisposeメソッド。
        /// </summary>
        public void Dispose()
        {
            // Disposes the view model and clears DataContext. A second call finds null and does
            // nothing.
            this.AxisValueCopyVM?.Dispose();
            this.AxisValueCopyVM = null;
        }    //public void Dispose()

        #endregion

    }
}
