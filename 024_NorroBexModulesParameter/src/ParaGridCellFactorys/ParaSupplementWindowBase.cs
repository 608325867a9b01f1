/*
 * Base for grid edit cells that float a topmost supplement window beside their editor control.
 * Subclasses set _Ctrl and fill _Item in their constructor, call Base_Loaded once loaded, and call
 * Dispose when unloaded. Base_Loaded opens the window, repositions it on every layout pass of
 * _Ctrl, and hooks the hosting window's message procedure so the window closes and reopens on
 * message 0x001C. Dispose closes the window and releases the hook and references.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using Point = System.Windows.Point;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    public class ParaSupplementWindowBase : UserControl
    {
        private ucSupplementWindow ucWindow;
        private IntPtr ThisSourceHandle;
        private HwndSource _hwndSource;
        /// <summary>
        /// Rows shown by the supplement window, passed to ucSupplementWindow on every open, so
        /// subclasses fill them before Base_Loaded.
        /// </summary>
        protected ObservableCollection<ItemSupplementWindow> _Item = new ObservableCollection<ItemSupplementWindow>();
        /// <summary>
        /// Editor that the window follows; while it is null, Base_Loaded and CreateOpen do nothing.
        /// </summary>
        protected UIElement _Ctrl = null;

        protected void Base_Loaded()
        {
            if (_Ctrl == null)
                return;

            // Removing first keeps a single subscription even if Loaded fires more than once.
            _Ctrl.LayoutUpdated -= _Ctrl_LayoutUpdated;
            _Ctrl.LayoutUpdated += _Ctrl_LayoutUpdated;
            CreateOpen();
            SetHwndSource();
        }

        /// <summary>
        /// Runs on every layout pass and closes the window once _Ctrl has no presentation source.
        /// Screen points are converted from device pixels to the device-independent units used by
        /// Window.Left and Top. The window sits right of the control, or left of it if it would
        /// pass the host window's right edge. Example: width 800, control at X 600 and 100 wide,
        /// window 150 wide gives 850 &gt; 800, so it goes left.
        /// </summary>
        private void _Ctrl_LayoutUpdated(object sender, EventArgs e)
        {
            if (ucWindow == null)
                return;

            var source = PresentationSource.FromVisual(_Ctrl);
            if (source == null)
            {
                ucWindow.Close();
                ucWindow = null;
                return;
            }

            //TextBoxの左上座標（スクリーン）
            Point posScreen = _Ctrl.PointToScreen(new Point(0, 0));
            posScreen = source.CompositionTarget.TransformFromDevice.Transform(posScreen);
            //メインウィンドウ
            Window wndMain = Application.Current.MainWindow;
            var item = wndMain.FindName("DockingRegion");
            Window thisWindow = Window.GetWindow(_Ctrl);
            // Width is measured against the window that actually hosts the control, which can
            // differ from the main window.
            if (wndMain != thisWindow)
                wndMain = thisWindow;
            Int32 iMainWidth = (int)(wndMain.ActualWidth - wndMain.Padding.Left - wndMain.Padding.Right);
            Point posWindowDestop = _Ctrl.TranslatePoint(new Point(0, 0), wndMain);
            //ウィンドウ内のX端まで来たらこのコントロールの左にウィンドウを表示
            if (iMainWidth < posWindowDestop.X + ((FrameworkElement)_Ctrl).ActualWidth + ucWindow.ActualWidth)
            {
                ucWindow.Left = posScreen.X - ucWindow.ActualWidth;
            }
            else
            {
                ucWindow.Left = posScreen.X + ((FrameworkElement)_Ctrl).ActualWidth;
            }
            // Places the window's bottom edge 5 units above the control's top.
            ucWindow.Top = posScreen.Y - ucWindow.ActualHeight - 5;
            // Gives keyboard focus back to the editor if the window took activation.
            if (ucWindow.IsActive)
                _Ctrl.Focus();
        }

        /// <summary>
        /// Moves the hook to the current HwndSource, first removing it from any earlier one so
        /// WndProc is never registered twice.
        /// </summary>
        private void SetHwndSource()
        {
            if (this._hwndSource != null)
            {
                this._hwndSource.RemoveHook(this.WndProc);
            }
            //ウィンドウハンドル取得
            this._hwndSource = PresentationSource.FromVisual(_Ctrl) as HwndSource;
            if (this._hwndSource == null)
                return;
            var source = _hwndSource;
            ThisSourceHandle = source.Handle;
            this._hwndSource.AddHook(this.WndProc);
        }

        /// <summary>
        /// For message 0x001C, wParam 0 closes the window and wParam 1 reopens it if none is open.
        /// No message is marked handled, so normal processing continues.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x001C:
                    if (wParam.ToInt32() == 0)
                    {
                        if (this.ucWindow != null)
                        {
                            this.ucWindow.Close();
                            this.ucWindow = null;
                        }
                    }
                    else if (wParam.ToInt32() == 1 && this.ucWindow == null)
                    {
                        CreateOpen();
                    }
                    break;


            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Replaces any open window with a new one bound to _Item, initially right of the control
        /// and 5 units above its top. _Ctrl_LayoutUpdated later corrects the position using the
        /// window's actual size. Does nothing while _Ctrl has no presentation source.
        /// </summary>
        private void CreateOpen()
        {
            if (_Ctrl == null)
                return;
            var source = PresentationSource.FromVisual(_Ctrl);
            if (source == null)
            {
                return;
            }
            if (ucWindow != null)
            {
                ucWindow.Close();
                ucWindow = null;
            }
            ucWindow = new ucSupplementWindow(_Item);
            ucWindow.Topmost = true;
            Point pos = _Ctrl.PointToScreen(new Point(0, 0));
            pos = source.CompositionTarget.TransformFromDevice.Transform(pos);
            ucWindow.Left = pos.X + ((FrameworkElement)_Ctrl).ActualWidth;
            ucWindow.Top = pos.Y - 5;
            ucWindow.Show();
            _Ctrl.Focus();
        }

        private bool _disposed = false;

        /// <summary>
        /// Runs only once because of the _disposed flag; the finalizer path (disposing false) only
        /// sets that flag. Afterwards _Ctrl is null, so a later Base_Loaded returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this._disposed)
                return;

            this._disposed = true;

            if (disposing)
            {
                if(ucWindow!=null)
                {
                    this.ucWindow.Close();
                    this.ucWindow = null;
                }
                _Item.Clear();
                this._Item = null;
                _Ctrl.LayoutUpdated -= _Ctrl_LayoutUpdated;
                this._Ctrl = null;
                this._hwndSource.RemoveHook(this.WndProc);
                this._hwndSource = null;
                ThisSourceHandle = IntPtr.Zero;
            }
        }

        ~ParaSupplementWindowBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
