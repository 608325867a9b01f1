/*
 * Window for the troubleshooting dialog. The constructor stores the given view model as its
 * DataContext, and Dispose clears it so bindings let go of the view model.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// ucTroubleShootingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucTroubleShootingWindow : Window, IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        public ucTroubleShootingWindow(ucTroubleShootingWindowViewModel viewModel)
        {
            InitializeComponent();
            TroubleShootingVM = viewModel;
        }

        /// <summary>
        /// ViewModel
        /// </summary>
        internal ucTroubleShootingWindowViewModel TroubleShootingVM
        {
            // Returns null after Dispose, or whenever the DataContext is not this view model type.
            get { return this.DataContext as ucTroubleShootingWindowViewModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// リソースの開放を行います
        /// </summary>
        public void Dispose()
        {
            this.TroubleShootingVM = null;
        }
    }
}
