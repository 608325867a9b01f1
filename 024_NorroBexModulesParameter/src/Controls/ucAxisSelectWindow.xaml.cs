/*
 * Dialog window for choosing axes. Its DataContext is the view model passed in. AxisSelectWinVM
 * reads and writes DataContext directly. Dispose disposes that model and then clears DataContext.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
    public partial class ucAxisSelectWindow : Window, IDisposable
    {
        #region Constructor

        public ucAxisSelectWindow(ucAxisSelectWindowViewModel inputVM)
        {
            // DataContext is assigned before InitializeComponent builds the XAML tree.
            this.AxisSelectWinVM = inputVM;
            this.InitializeComponent();
        }    //public ucAxisSelectWindow(ucAxisSelectWindowViewModel inputVM)

        #endregion

        #region Properties

        /// <summary>
        /// ウィンドウビューモデルを取得する。
        /// </summary>
        internal ucAxisSelectWindowViewModel AxisSelectWinVM
        {
            // The as-cast yields null once Dispose has cleared DataContext, or if DataContext
            // holds another type.
            get => this.DataContext as ucAxisSelectWindowViewModel;
            set => this.DataContext = value;
        }    //internal ucAxisSelectWindowViewModel AxisSelectWinVM

        #endregion

        #region Dispose
        /// <summary>
        /// IDisposableのDisposeメソッド。
        /// </summary>
        public void Dispose()
        {
            // The null-conditional call makes a second Dispose do nothing.
            this.AxisSelectWinVM?.Dispose();
            this.AxisSelectWinVM = null;
        }    //public void Dispose()
        #endregion
    }     // public partial class ucAxisSelectWindow : Window
}
