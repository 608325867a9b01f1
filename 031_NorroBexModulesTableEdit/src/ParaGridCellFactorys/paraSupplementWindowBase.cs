/*
 * Shows a topmost ucSupplementWindow panel next to the control held in _Ctrl, listing the entries
 * of _Item, for editor controls that derive from this class. A derived control sets _Ctrl and
 * fills _Item, then calls Base_Loaded once loaded; that hooks the control's LayoutUpdated event,
 * opens the panel and hooks the hosting window's message loop. Each layout pass moves the panel
 * beside the control and closes it once the control has no presentation source. Application
 * deactivation closes the panel and reactivation reopens it. Dispose closes the panel, clears the
 * items and removes both hooks, leaving _Item and _Ctrl null.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    /// <summary>
    /// サプリメント・ウインドウがあるベースクラス
    /// </summary>
    public class ParaSupplementWindowBase : UserControl
    {
        /// <summary>
        /// サプリメント・ウインドウ
        /// </summary>
        private ucSupplementWindow ucWindow = null;
        /// <summary>
        /// ウインドウハンドル
        /// </summary>
        private IntPtr ThisSourceHandle = IntPtr.Zero;
        /// <summary>
        /// HwndSource
        /// </summary>
        private HwndSource _hwndSource = null;
        /// <summary>
        /// サプリメントウインドウを表示するの基準コントロール
        /// </summary>
        protected UIElement _Ctrl = null;
        /// <summary>サプリメント・ウインドウのデータ項目</summary>
        protected ObservableCollection<ItemSupplementWindow> _Item = new ObservableCollection<ItemSupplementWindow>();

        /// <summary>
        /// 初期化
        /// フォーカスを変更した際に、表示位置を調査。必要でなければ色々設定
        /// </summary>
        protected void Base_Loaded()
        {
            if (_Ctrl == null)
            {
                return;
            }

            // サプリメント・ウインドウ
            _Ctrl.LayoutUpdated -= _Ctrl_LayoutUpdated;
            // Removing the handler before adding it keeps a single subscription when Loaded is
            // raised more than once.
            _Ctrl.LayoutUpdated += _Ctrl_LayoutUpdated;
            // オープン
            CreateOpen();
            // SetHwndSource finds the HwndSource through _Ctrl, so the message hook is only
            // attached while the control is shown in a window.
            SetHwndSource();
        }

        private void _Ctrl_LayoutUpdated(object sender, EventArgs e)
        {
            if (ucWindow != null)
            {
                // 最小の時、サプリメント・ウインドウを閉じる
                if (PresentationSource.FromVisual(_Ctrl) == null)
                {
                    ucWindow.Close();
                    // Clearing ucWindow lets a later CreateOpen build a fresh panel.
                    ucWindow = null;
                    return;
                }

                Point currentPoint = _Ctrl.PointToScreen(new Point(0, 0));
                Window owner = Application.Current.MainWindow;
                Window winCtrl = Window.GetWindow(_Ctrl);
                owner.FindName("DockingRegion");
                // The width check uses the window holding the control; the main window is replaced
                // by it whenever the two differ.
                if (owner != winCtrl)
                { 
                    owner = winCtrl;
                }
                int iWidth = (int)(owner.ActualWidth - owner.Padding.Left - owner.Padding.Right);
                Point relativePoint = _Ctrl.TranslatePoint(new Point(0, 0), owner);
                // 右側の枠に足りないなら、逆に左側に設定する
                if (iWidth < relativePoint.X + ((FrameworkElement)_Ctrl).ActualWidth + ucWindow.ActualWidth)
                {
                    ucWindow.Left = currentPoint.X - ucWindow.ActualWidth;
                }
                else
                {
                    ucWindow.Left = currentPoint.X + ((FrameworkElement)_Ctrl).ActualWidth;
                }
                // The panel's bottom edge sits 5 pixels above the control's top edge.
                ucWindow.Top = currentPoint.Y - ucWindow.ActualHeight - 5;
                // Focus is given back to the control only when the panel has taken activation, so
                // a layout pass does not pull focus away from another control the user chose.
                if (ucWindow.IsActive)
                {
                    _Ctrl.Focus();
                }
            }
        }

        /// <summary>
        /// Windows Message Get用
        /// </summary>
        private void SetHwndSource()
        {
            // A hook on an earlier source is removed first, so repeated calls never leave WndProc
            // registered twice.
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(WndProc);
            }
            _hwndSource = PresentationSource.FromVisual(_Ctrl) as HwndSource;
            if (_hwndSource == null)
            {
                return;
            }
            ThisSourceHandle = _hwndSource.Handle;
            _hwndSource.AddHook(WndProc);
        }

        /// <summary>
        /// Windows Messageの処理
        /// </summary>
        private IntPtr WndProc(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            // wParam 0 means the application is being deactivated and 1 that it is being
            // activated; the message is never marked handled, so normal processing continues.
            if (msg == 28) // WM_ACTIVATEAPP
            {
                if (wParam.ToInt32() == 0)
                {
                    // 最小の時、閉じる
                    if (ucWindow != null)
                    {
                        ucWindow.Close();
                        ucWindow = null;
                    }
                }
                else if (wParam.ToInt32() == 1)
                {
                    // Activation opens the panel through CreateOpen when none is shown.
                    CreateOpen();
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Open
        /// </summary>
        private void CreateOpen()
        {
            if (_Ctrl == null)
            {
                return;
            }
            // The panel opens only while the control is displayed, and at most one panel exists at
            // a time.
            if (PresentationSource.FromVisual(_Ctrl) == null)
            {
                return;
            }
            if (ucWindow != null)
            {
                return;
            }
            ucWindow = new ucSupplementWindow(_Item);
            ucWindow.Topmost = true;
            // Before Show the panel's size is not yet known, so it starts at the control's right
            // edge with its top 5 pixels above the control; the next layout pass applies the full
            // placement.
            Point currentPoint = _Ctrl.PointToScreen(new Point(0, 0));
            ucWindow.Left = currentPoint.X + ((FrameworkElement)_Ctrl).ActualWidth;
            ucWindow.Top = currentPoint.Y - 5;
            ucWindow.Show();
            // Showing the panel activates it, so focus is returned to the control.
            _Ctrl.Focus();
        }

        /// <summary>
        /// リソースをクリアする
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes every call after the first do nothing.
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            // The finalizer passes false and so touches none of these objects; all release work
            // runs only through Dispose().
            if (disposing)
            {
                /*
                 * Release managed resources
                 */ 
                if (ucWindow != null)
                {
                    ucWindow.Close();
                    ucWindow = null;
                }
                _Item.Clear();
                _Item = null;
                // サプリメント・ウインドウ
                _Ctrl.LayoutUpdated -= _Ctrl_LayoutUpdated;
                _Ctrl = null;;
                if (_hwndSource != null)
                {
                    _hwndSource.RemoveHook(WndProc);
                }
                _hwndSource = null;
                ThisSourceHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        ///  'ソース アナライザー 警告 CA1816 CallDisposeMethods の解決に使用されるコード。
        /// </summary>
        ~ParaSupplementWindowBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// 'ソース アナライザー 警告 CA1816 CallDisposeMethods の解決に使用されるコード。
        /// </summary>
        public void Dispose()
        {
            // Derived controls call this on Unloaded; afterwards CreateOpen returns at once
            // because _Ctrl is null, so the panel cannot reopen from this instance.
            Dispose(true);
            // Prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 'ソース アナライザー 警告 CA1816 CallDisposeMethods の解決に使用されるコード。
        /// </summary>
        private bool _disposed = false;
    }
}
