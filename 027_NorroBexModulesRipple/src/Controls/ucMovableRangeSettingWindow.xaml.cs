/*
 * Holds the movable-range setting view model as its DataContext and disposes that view model once
 * when the window is disposed.
 */
using System.Windows;
using System;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ALWINCW-231 動作可能範囲設定Window
    /// </summary>
    public partial class ucMovableRangeSettingWindow : Window, IDisposable
    {
        public ucMovableRangeSettingWindow(ucMovableRangeSettingViewModel vm)
        {
            VM = vm;
            InitializeComponent();
        }
        /// <summary>
        /// Stored only in DataContext; the getter returns null if DataContext holds any other type.
        /// </summary>
        internal ucMovableRangeSettingViewModel VM
        {
            get { return DataContext as ucMovableRangeSettingViewModel; }
            set { DataContext = value; }
        }

        #region IDisposableインターフェイスの実装
        // 重複する呼び出しを検出するには
        private bool disposedValue = false;

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes repeat Dispose calls do nothing, so the view model is disposed
            // at most once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    VM?.Dispose();
                    // Setting null also clears DataContext, which detaches the view's bindings
                    // from the disposed view model.
                    VM = null;
                }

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
