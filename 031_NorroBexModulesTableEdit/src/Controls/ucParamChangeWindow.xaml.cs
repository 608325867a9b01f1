/*
 * Code-behind for a parameter-change window whose DataContext is the ucParamChangeWindowViewModel.
 * Once loaded, it hooks the window's message loop so that Alt+F4 is swallowed and cannot close the
 * window.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace NorroBex.Modules.TableEdit.Controls
{
	/// <summary>
	/// ucParamChangeWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class ucParamChangeWindow : Window, IDisposable
    {
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        private const int GWL_STYLE = -16,
            WS_SYSMENU = 0x00080000;
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            int LastStyle = GetWindowLong(hWnd, GWL_STYLE);
        }

        const int WM_SYSKEYDOWN = 0x0104;
        const int VK_F4 = 0x73;

        /// <summary>
        /// The hook is installed when the window loads, so Alt+F4 is only filtered from then on.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            var source = HwndSource.FromHwnd(hWnd);
            source.AddHook(WndProc);
        }

        /// <summary>
        /// Alt+F4 arrives as WM_SYSKEYDOWN with VK_F4. Setting handled stops WPF and the default
        /// window procedure from acting on it. All other messages pass through.
        /// </summary>
        static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSKEYDOWN && wParam.ToInt32() == VK_F4)
            {
                handled = true;
            }
            return IntPtr.Zero;
        }

        public ucParamChangeWindow()
		{
			this.InitializeComponent();

		}

        #region プロパティ

        /// <summary>
        /// Returns null when DataContext holds anything other than a ucParamChangeWindowViewModel.
        /// </summary>
        internal ucParamChangeWindowViewModel ParamChangeWindowModel
        {
            get
            {
                return this.DataContext as ucParamChangeWindowViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false;

        /// <summary>
        /// Only records that disposal happened, and later calls find the flag set and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }


        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
