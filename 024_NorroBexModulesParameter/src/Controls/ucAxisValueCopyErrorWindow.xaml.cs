/*
 * Error dialog for copying axis values. The constructor sets the given view model as DataContext
 * before the XAML loads. AxisValueCopyErrorVM reads DataContext through an as-cast. Dispose
 * disposes the model and then clears DataContext, so later reads return null.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// 軸値複写 エラーダイアログ
    /// </summary>
    public partial class ucAxisValueCopyErrorWindow : Window, IDisposable
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inputVM"></param>
        public ucAxisValueCopyErrorWindow(AxisValueCopyErrorWindowViewModel inputVM)
        {
            //ViewModel作成
            this.AxisValueCopyErrorVM = inputVM;
            // DataContext is already set when InitializeComponent builds the XAML tree.
            this.InitializeComponent();

        }    //public ucAxisValueCopyErrorWindow(AxisValueCopyErrorWindowViewModel inputVM)

        #endregion

        #region Properties

        /// <summary>
        /// ウィンドウビューモデルを取得する。
        /// </summary>
        internal AxisValueCopyErrorWindowViewModel AxisValueCopyErrorVM
        {
            // Returns null after Dispose, or if DataContext holds a different type.
            get => this.DataContext as AxisValueCopyErrorWindowViewModel;
            set => this.DataContext = value;
        }    //internal AxisValueCopyErrorWindowViewModel AxisValueCopyErrorVM

        #endregion

        #region Dispose
        /// <summary>
        /// IDisposableのDisposeメソッド。
        /// </summary>
        public void Dispose()
        {
            // The null-conditional call makes a second Dispose a no-op, because the first one
            // nulled DataContext.
            this.AxisValueCopyErrorVM?.Dispose();
            this.AxisValueCopyErrorVM = null;
        }    //public void Dispose()

        #endregion

    }
}
