/*
 * Popup that, after opening, finds the native window hosting its child and sends it behind topmost
 * windows with HWND_NOTOPMOST. The flags keep its size and position and avoid activating it. When
 * the child has no HwndSource, the popup keeps its default placement.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary>
    /// 最前面に固定しないポップアップ(他のアプリケーションのウィンドウの上に残らない)
    /// </summary>
    public class usSWNonTopmostPopup : Popup
    {
        private static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        private const uint SWP_NOSIZE = 0x0001, SWP_NOMOVE = 0x0002, SWP_NOACTIVATE = 0x0010;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);
            HwndSource source = PresentationSource.FromVisual(this.Child) as HwndSource;
            if (source != null)
            {
                SetWindowPos(source.Handle, HWND_NOTOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE);
            }
        }
    }
}
