/*
 * A modal-style window for editing analog axis properties, with the passed Y-axis info object
 * bound as its DataContext. The OK button sets IsOK to true and then closes. The other button
 * closes and leaves IsOK false, so reading IsOK after the window closes tells a confirm from a
 * cancel.
 */
using NorroBex.Modules.Trace.DataItem;
using System;
using System.Windows;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary>
    /// アナログ軸のプロパティ画面
    /// </summary>
    public partial class SWAnlgAxisPropertyWindow : Window, IDisposable
    {
        public bool IsOK = false;
        public SWAnlgAxisPropertyWindow(SWAxisYPropertyInfo info)
        {
            InitializeComponent();
            this.DataContext = info;
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            this.IsOK = true;
            this.Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region IDisposable Support
        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls skip the guarded block.
        /// </summary>
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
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
