/*
 * Defines a parameter-change notice window that cannot be closed through the usual window
 * controls. When the native handle exists, it strips the system-menu style bit, which removes the
 * title-bar menu and close button. After loading, it hooks the window's message stream to swallow
 * Alt+F4. Its view model is exposed through the DataContext. An empty model class with a
 * do-nothing constructor sits alongside.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;


namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// Has no fields, and its constructor runs no code.
    /// </summary>
    class PowerOnWindowModel
    {
        public PowerOnWindowModel()
        {

        }
    }
    /// <summary>
    /// パラメータ変更報知ウィンドウ
    /// </summary>
    public partial class ucParamChangeWindow : Window, IDisposable
    {
        #region Windowスタイル削除
        /// <summary>
        /// Index passed to GetWindowLong/SetWindowLong to select the window style word.
        /// </summary>
        private const int GWL_STYLE = -16;      //ウィンドウのスタイルを変更
        /// <summary>
        /// Style bit for the title-bar system menu; clearing it also hides the close button.
        /// </summary>
        private const int WS_SYSMENU = 0x80000; //タイトルバーにシステムメニュー
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// OnSourceInitializedのオーバーライド
        /// </summary>
        /// <remarks>ウィンドウスタイルの取得</remarks>
        /// <param name="e">イベントデータ</param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native handle only exists once the source is initialized, so the style change
            // must happen here and not in the constructor.
            base.OnSourceInitialized(e);

            // This reads the style word and writes it back with the system-menu bit cleared.
            IntPtr handle = new WindowInteropHelper(this).Handle;
            SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) & ~WS_SYSMENU);
        }
        #endregion

        /// <summary>
        /// ウィンドウの閉じるボタン抑止
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // ショートカットキー：[Alt]+[F4]の抑止
            //メッセージ処理用のコールバックを作成して登録
            HwndSource source = HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle);
            // From here on, every message for this window passes through WndProc, so Alt+F4 can be
            // marked handled before it triggers a close.
            source.AddHook(WndProc);
        }

        #region 定数
        // OS仕様
        private const int WM_SYSKEYDOWN = 0x0104;           // WPF←→Win32間の仕様の違いあり
        /// <summary>
        /// Virtual-key code for F4; with Alt held it arrives in wParam of WM_SYSKEYDOWN.
        /// </summary>
        private const int VK_F4 = 0x73;
        #endregion
        /// <summary>
        /// ショートカットキー：[Alt]+[F4]の抑止
        /// </summary>
        /// <param name="hwnd">ウィンドウハンドル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="wParam">メッセージパラメータ</param>
        /// <param name="lParam">メッセージパラメータ</param>
        /// <param name="handled">処理済みフラグ</param>
        /// <returns>常にIntPtr.Zero</returns>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam,
             IntPtr lParam, ref bool handled)
        {
            // WM_SYSKEYDOWN
            if (msg == WM_SYSKEYDOWN)
            {
                // F4キーの場合は処理済みにする
                if (wParam.ToInt32() == VK_F4)
                {
                    // Marking the message handled stops further processing, so Alt+F4 never turns
                    // into a close request; other system keys pass through.
                    handled = true;
                }
            }
            // The return value only matters when handled is true; zero is returned for every
            // message.
            return IntPtr.Zero;
        }

        #region コンストラクタ　デストラクタ
        public ucParamChangeWindow()
        {
            InitializeComponent();
        }

        #region Public プロパティ
        /// <summary>
        /// ビューモデル(ucParamChangeWindowViewModelクラス)
        /// </summary>
        internal ucParamChangeWindowViewModel ParamChangeWindowModel
        {
            // Yields null if the DataContext has not been set or holds another type.
            get { return DataContext as ucParamChangeWindowViewModel; }
            // Replacing the DataContext rebinds the window's bindings to the new view model.
            set { DataContext = value; }
        }
        #endregion
        public void Dispose()
        {
            // Delegates to the protected overload with disposing set to true.
            Dispose(true);
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Only flips disposedValue the first time; later calls, with either argument, do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        #endregion
        #endregion
    }
}
