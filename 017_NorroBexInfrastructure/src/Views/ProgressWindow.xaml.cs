/*
 * Window that hosts an IProgressControl in its _ProgresControl content area and stays out of the
 * taskbar. It implements the dispose pattern, so disposing the window detaches the hosted control.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;



namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// ProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressWindow : Window , IDisposable
    {
        /// <summary>
        /// Disposeフラグ
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// プログレスコントロールプロパティ
        /// </summary>
        public IProgressControl ProgressView
        {
            // Because of the as cast, this returns null when the content is empty or is not an
            // IProgressControl.
            get { return _ProgresControl.Content as IProgressControl; }
            set { _ProgresControl.Content = value; }
        }



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgressWindow()
        {
            InitializeComponent();

            // タスクバーにウィンドウを表示しないように設定
            ShowInTaskbar = false;
        }

        /// <summary>
        /// 管理対象、管理外のリソースの解放
        /// 破棄メソッドの実装
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set before any cleanup, so a second Dispose call returns at once.
            _disposed = true;

            // The finalizer passes false, so the WPF content is only touched on an explicit
            // Dispose call and never from the finalizer thread.
            if (disposing)
            {
                // 管理対象、管理外のリソースの解放
                _ProgresControl.Content = null;
            }
        }

        /// <summary>
        /// デストラクター
        /// ガベコレがDisposeを呼ぶので通常は使わないが、バグ対応のために呼ぶ
        /// </summary>
        ~ProgressWindow()
        {
            Dispose(false);
        }

        /// <summary>
        /// 破棄
        /// 利用側はDisposeを呼び出して破棄を行うため、呼出側でnew ～Using()の記述を行っている場合は不要だが、
        /// Dispose()を実装していなければ、利用側で不用意な記述をしないとも限らないのでのデストラクタも合わせて実装している
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization means the destructor does not run after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }


    }
}
