/*
 * Shows the parameter edit dialog with the given view model as its DataContext. The view model is
 * assigned before InitializeComponent, so the bindings see it from the start. Dispose disposes the
 * view model and then detaches it.
 */
using System;
using System.Windows;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ucEditParamWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucEditParamWindow : Window, IDisposable
    {
        #region IDisposable Support

        private bool disposedValue = false;        // ダブルディスポーズを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Setting VM to null clears DataContext, which detaches the bindings from the
                    // disposed view model.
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
        public ucEditParamWindow(ucEditParamViewModel vm)
        {
            VM = vm;
            this.InitializeComponent();
        }

        internal ucEditParamViewModel VM
        {
            get { return DataContext as ucEditParamViewModel; }
            set { DataContext = value; }
        }
    }
}
