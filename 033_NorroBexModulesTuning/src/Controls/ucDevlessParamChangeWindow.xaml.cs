/*
 * Window that holds its view model only as its DataContext: VM reads and writes DataContext, and
 * Dispose clears it.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// 2軸チューニング パラメータ変更報知ウィンドウ
    /// </summary>
    public partial class ucDevlessParamChangeWindow : Window, IDisposable
    {
        public ucDevlessParamChangeWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ビューモデル
        /// </summary>
        internal ucDevlessParamChangeWindowViewModel VM
        {
            // Returns null when DataContext is unset or of another type.
            get { return DataContext as ucDevlessParamChangeWindowViewModel; }
            set { DataContext = value; }
        }

        public void Dispose()
        {
            DataContext = null;
        }
    }
}
