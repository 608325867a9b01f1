/*
 * Window that receives its view model through the constructor and binds to it; Dispose only clears
 * DataContext to drop that link.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary>
    /// 測定軸選択画面
    /// </summary>
    public partial class ucAxisSelectWindow : Window, IDisposable
    {
        public ucAxisSelectWindow(ucAxisSelectWindowViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }

        public void Dispose()
        {
            this.DataContext = null;
        }
    }
}
