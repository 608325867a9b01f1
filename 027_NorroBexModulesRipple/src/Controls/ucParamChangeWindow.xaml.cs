/*
 * Dialog window whose DataContext is the parameter change view model passed to its constructor.
 * Dispose only marks the window as disposed and leaves the view model and DataContext as they are.
 */
using System;
using System.Windows;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// 軸変更Window
    /// </summary>
    public partial class ucParamChangeWindow : Window, IDisposable
    {
        public ucParamChangeWindow(ucParamChangeViewModel vm)
        {
            VM = vm;
            InitializeComponent();
        }
        /// <summary>
        /// Stored only in DataContext; it reads back as null if DataContext is replaced with
        /// another type.
        /// </summary>
        internal ucParamChangeViewModel VM
        {
            get { return DataContext as ucParamChangeViewModel; }
            set { DataContext = value; }
        }

        #region IDisposableインターフェイスの実装
        // 重複する呼び出しを検出するには
        private bool disposedValue = false;

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        protected virtual void Dispose(bool disposing)
        {
            // A second call finds the flag already set and returns without doing anything.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}
