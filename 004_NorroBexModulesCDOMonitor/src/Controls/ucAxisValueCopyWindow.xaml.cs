/*
 * A window shell that takes an AxisValueCopyWindowViewModel as its DataContext and gives that view
 * model a reference back to the window. Disposing the window disposes the view model and clears
 * the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucAxisValueCopyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucAxisValueCopyWindow : Window, IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public ucAxisValueCopyWindow(AxisValueCopyWindowViewModel inputVM)
        {
            //VMの設定
            this.AxisValueCopyVM = inputVM;
            InitializeComponent();
            // The back-reference is set only after InitializeComponent, so the view model receives
            // a fully built window.
            inputVM.ParentWindow = this;
        }

        internal AxisValueCopyWindowViewModel AxisValueCopyVM
        {
            get
            { return DataContext as AxisValueCopyWindowViewModel; }
            set
            { DataContext = value; }
        }

        public void Dispose()
        {
            if (AxisValueCopyVM != null)
            {
                AxisValueCopyVM.Dispose();
            }
            // Clearing the DataContext makes a second Dispose call skip the view model.
            AxisValueCopyVM = null;
        }
    }
}
