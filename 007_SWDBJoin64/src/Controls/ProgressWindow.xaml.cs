/*
 * Window that hosts a progress control in its _ProgresControl content area and stays out of the
 * taskbar. ProgressView swaps the hosted control, and disposing the window detaches it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using SWDBJoin64.Interfaces;

namespace SWDBJoin64.Controls
{
    /// <summary>
    /// プログレスウインドウ
    /// </summary>
    public partial class ProgressWindow : Window, IDisposable
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgressWindow()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
        }
        #endregion

        #region IDispose

        private bool _disposed;

        /// <summary>
        /// プログレスビュー
        /// </summary>
        public IProgressControl ProgressView
        {
            get
            {
                // Returns null when nothing is hosted or when the content does not implement
                // IProgressControl.
                return _ProgresControl.Content as IProgressControl;
            }
            set
            {
                _ProgresControl.Content = value;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag is set before any work, so calls after the first do nothing.
            if (_disposed) return;
            _disposed = true;

            if (disposing)
            {
                _ProgresControl.Content = null;
            }
        }

        //アンマネージリソースの開放。（デストラクタ）
        ~ProgressWindow()
        {
            // The finalizer path only marks the window as disposed; the content is released only
            // through Dispose().
            Dispose(false);

        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
