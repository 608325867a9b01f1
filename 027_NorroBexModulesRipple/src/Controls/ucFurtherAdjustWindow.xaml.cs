/*
 * Shows the further adjustment dialog with the given view model as its DataContext. The view model
 * is assigned before InitializeComponent, so the bindings resolve against it from the start.
 * Dispose disposes the view model and then detaches it from the window.
 */
using System;
using System.Windows;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ucFurtherAdjustWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucFurtherAdjustWindow : Window, IDisposable
    {
        #region IDisposable Support

        private bool disposedValue = false;        // ダブルディスポーズを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // VM reads DataContext with an as cast, so this is skipped for null; setting
                    // VM to null then clears DataContext.
                    VM?.Dispose();
                    VM = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Public Construct
        /// </summary>
        /// <param name="vm"></param>
        public ucFurtherAdjustWindow(ucFurtherAdjustViewModel vm)
        {
            VM = vm;
            this.InitializeComponent();
        }

        internal ucFurtherAdjustViewModel VM
        {
            get { return DataContext as ucFurtherAdjustViewModel; }
            set { DataContext = value; }
        }
    }
}
