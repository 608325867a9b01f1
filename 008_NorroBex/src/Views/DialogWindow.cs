/*
 * Removes selected title-bar elements from a WPF window by clearing bits in its Win32 window
 * style. The style chosen in the constructor picks a bit mask in OnApplyTemplate, and the window's
 * current style is read, ANDed with that mask and written back. NONE, or any unlisted value,
 * leaves the style unchanged.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace NorroBex.Views
{
  /// <summary>
  /// システムメニュー付きwindow
  /// </summary>
  public class DialogWindow : Window
  {
    /// <summary>
    /// With GWL_STYLE this returns the window's style bits, which OnApplyTemplate edits and passes
    /// to SetWindowLong.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    private static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int dwNewLong);

    public enum DialogWindowStyle
    {
      NONE,
      NOT_SYSMENU,
      DISABLE_MIN,
      DISABLE_MAX,
      DISABLE_NINMAX
    }

    private const int GWL_STYLE = -16;
    private int WS_SYSMENU = 0x00080000;
    private int WS_MINIMIZEBOX = 0x00020000;
    private int WS_MAXIMIZEBOX = 0x00010000;

    private DialogWindowStyle dialogStyle;

    public DialogWindow(DialogWindowStyle style) {
      dialogStyle = style;
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // The mask starts as all ones, so ANDing keeps every bit; each case swaps in the complement
      // of the bits to drop. For example, DISABLE_MAX gives ~0x00010000, which clears only the
      // maximize box.
      int d = ~0;

      switch(dialogStyle) {
        case DialogWindowStyle.NOT_SYSMENU:
          d = ~WS_SYSMENU;
          break;
        case DialogWindowStyle.DISABLE_MIN:
          d = ~WS_MINIMIZEBOX;
          break;
        case DialogWindowStyle.DISABLE_MAX:
          d = ~WS_MAXIMIZEBOX;
          break;
        case DialogWindowStyle.DISABLE_NINMAX:
          d = ~(WS_MINIMIZEBOX | WS_MAXIMIZEBOX);
          break;
        default:
          break;
      }

      IntPtr windowHandle = new WindowInteropHelper(this).Handle;

      // This is a read-modify-write, so every style bit outside the mask keeps its current value.
      int winLongPtr = GetWindowLong(windowHandle, GWL_STYLE);
      winLongPtr &= d;
      SetWindowLong(windowHandle, GWL_STYLE, winLongPtr);
    }
  }
}
