/*
 * A window shell whose DataContext is the AxisValueCopyErrorWindowViewModel passed to the
 * constructor. Disposing the window disposes that view model and clears the DataContext.
 */
using System;
using System.Windows;
namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucAxisValueCopyErrorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucAxisValueCopyErrorWindow : Window, IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public ucAxisValueCopyErrorWindow(AxisValueCopyErrorWindowViewModel inputVM)
        {
            //VMの設定
            this.AxisValueCopyErrorVM = inputVM;
            InitializeComponent();
        }

        internal AxisValueCopyErrorWindowViewModel AxisValueCopyErrorVM
        {
            get
            {
                // Yields null once Dispose has cleared the DataContext or if it holds another
                // type.
                return DataContext as AxisValueCopyErrorWindowViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        public void Dispose()
        {
            // Detaching after disposal makes repeated Dispose calls do nothing.
            if (AxisValueCopyErrorVM != null)
            {
                AxisValueCopyErrorVM.Dispose();
            }
            AxisValueCopyErrorVM = null;
        }
    }
}
