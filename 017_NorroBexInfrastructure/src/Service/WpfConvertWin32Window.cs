using System;
using System.Windows;
using System.Windows.Interop;

namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// Window displayed by WPF, class for Win32 window processing with Null as owner
    /// </summary>
    /// <remarks>
    /// Because the WPF window cannot specify the window as the Wndows Forms method MessageBox.Show (),
    /// This class is used to convert it to a Win32 window.
    /// </remarks>
    public class WpfConvertWin32Window : System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Handle
        /// </summary>
        /// <remarks>Win32 window handle</remarks>
        public IntPtr Handle { get; private set; }

        /// <summary>
        /// contractor
        /// </summary>
        /// <param name="wpfWindow">WPF's Window class instance</param>
        public WpfConvertWin32Window(Window wpfWindow)
        {
            // Getting WPF Handles
            this.Handle = new WindowInteropHelper(wpfWindow).Handle;
        }
    }
}
