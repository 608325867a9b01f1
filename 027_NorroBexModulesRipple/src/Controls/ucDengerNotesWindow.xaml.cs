/*
 * Shows the danger notes dialog with the given view model as its DataContext. The constructor
 * assigns the view model before InitializeComponent, so the XAML bindings resolve against it from
 * the start. Dispose passes disposal on to the view model once.
 */
using System;
using System.Windows;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Ripple.Controls
{
    /// <summary>
    /// ucDengerNotesWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucDengerNotesWindow : Window, IDisposable
    {
        #region IDisposable Support

        private bool disposedValue = false;        // ダブルディスポーズを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // DengerNotesVM reads DataContext with an as cast, so this call is skipped
                    // when DataContext is null or holds another type.
                    DengerNotesVM?.Dispose();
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
        public ucDengerNotesWindow(ucDengerNotesViewModel vm)
        {
            DengerNotesVM = vm;
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the view model only in DataContext rather than in a field of its own.
        /// </summary>
        internal ucDengerNotesViewModel DengerNotesVM
        {
            get { return DataContext as ucDengerNotesViewModel; }
            set { DataContext = value; }
        }
    }
}
