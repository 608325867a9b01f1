/*
 * Base for cells that show a topmost ucSupplementWindow popup beside a control. A derived class
 * sets _Ctrl and fills _Item, then calls Base_Loaded. Base_Loaded hooks LayoutUpdated, opens the
 * popup and adds a hook to the hosting window's message procedure. Each layout pass moves the
 * popup beside the control, or closes it once the control has no presentation source. Message
 * 0x001C closes the popup when wParam is 0 and recreates it when wParam is 1. Dispose closes the
 * popup and removes both handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using NorroBex.Modules.CDOMonitor.Controls;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// 補足画面の延長
    /// </summary>
    public class ParaSupplementWindowBase : UserControl
    {
        /// <summary>
        /// The open popup, or null when none is shown.
        /// </summary>
        private ucSupplementWindow ucWindow;
        private IntPtr ThisSourceHandle;
        private HwndSource _hwndSource;
        /// <summary>
        /// Set by the derived class before Base_Loaded; while it is null, Base_Loaded and
        /// CreateOpen do nothing.
        /// </summary>
        protected UIElement _Ctrl;
        /// <summary>
        /// 補助　Visibilityが変わったときとか
        /// </summary>
        protected void Base_Loaded()
        {
            if (_Ctrl == null)
                return;

            // Removing before adding keeps repeated Base_Loaded calls from stacking handlers.
            this._Ctrl.LayoutUpdated -= _Ctrl_LayoutUpdated;
            this._Ctrl.LayoutUpdated += _Ctrl_LayoutUpdated;

            //初回表示
            CreateOpen();

            //画面が非アクティブになった時非表示にする
            SetHwndSource();
        }
        private void _Ctrl_LayoutUpdated(object sender, EventArgs e)
        {
            if (ucWindow != null)
            {
               
                // Once the control has left the visual tree, the popup closes; later layout passes
                // skip the body because ucWindow is null.
                if (PresentationSource.FromVisual(_Ctrl) == null)
                {
                    ucWindow.Close();
                    ucWindow = null;
                    return;
                }

                Point targetBasePos = _Ctrl.PointToScreen(new Point(0, 0));

                Window fwMain = Application.Current.MainWindow;
                Window ctrlMain = Window.GetWindow(_Ctrl);
                
                ////ドッキング表示の場合
                var objComponent = fwMain.FindName("DockingRegion");
                // A control hosted in a window other than the main one is measured against its own
                // window.
                if (fwMain != ctrlMain)
                {
                    fwMain = ctrlMain;
                }

                //scbの横幅と場所からの計算右に入るかどうか
                int mainWidth = (int)(fwMain.ActualWidth - fwMain.Padding.Left - fwMain.Padding.Right);
                Point pnt = _Ctrl.TranslatePoint(new Point(0, 0), fwMain);
                // Example: with mainWidth 1000, control X 700, control width 150 and popup width
                // 200, 1050 exceeds 1000, so the popup moves to the control's left at screen X
                // minus 200.
                if (mainWidth < pnt.X + ((FrameworkElement)this._Ctrl).ActualWidth + ucWindow.ActualWidth)
                {
                    ucWindow.Left = targetBasePos.X - ucWindow.ActualWidth;
                }
                else 
                {
                    ucWindow.Left = targetBasePos.X + ((FrameworkElement)this._Ctrl).ActualWidth;
                }
                // The popup's bottom edge sits 5 px above the control's top.
                ucWindow.Top = targetBasePos.Y - ucWindow.ActualHeight - 5;

                // Focus goes back to the cell only when the popup has taken activation, so a
                // layout pass does not pull focus away from another control the user chose.
                if (ucWindow.IsActive)
                    _Ctrl.Focus();
            }
        }
        private void SetHwndSource()
        {
            // The old hook is removed first, so repeated calls leave only one WndProc attached.
            if (_hwndSource != null)
            {
                _hwndSource.RemoveHook(WndProc);
            }
            _hwndSource = PresentationSource.FromVisual(_Ctrl) as HwndSource;
            if (_hwndSource == null)
                return;

            ThisSourceHandle = this._hwndSource.Handle;
            this._hwndSource.AddHook(WndProc);
        }

        /// <summary>
        /// It always returns zero and never sets handled, so the message still reaches the window.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            if (msg == 0x001C)
            {
                // wParam 0 closes the popup, 1 reopens it, and other values are ignored.
                if (wParam.ToInt32() == 0)
                {
                    if (ucWindow != null)
                    {
                        ucWindow.Close();
                        ucWindow = null;
                    }
                }
                else if (wParam.ToInt32() == 1)
                {
                    //再度表示
                    CreateOpen();
                }
            }
            return IntPtr.Zero;
        }
        private void CreateOpen()
        {
            if (_Ctrl == null)
                return;
            if (PresentationSource.FromVisual(_Ctrl) == null)
                return;
            // Closing any earlier popup keeps at most one open.
            if (ucWindow != null)
            {
                ucWindow.Close();
                ucWindow = null;
            }
            //補助画面作成
            ucWindow = new ucSupplementWindow(_Item);
            ucWindow.Topmost = true;

            Point targetBasePos = _Ctrl.PointToScreen(new Point(0, 0));

            // The first placement always sits to the right of the control; the next layout pass
            // applies the overflow check and raises the popup above the control.
            ucWindow.Left = targetBasePos.X + ((FrameworkElement)this._Ctrl).ActualWidth;
            ucWindow.Top = targetBasePos.Y - 5;

            ucWindow.Show();
            // Focus returns to the control after Show.
            _Ctrl.Focus();
        }

        protected ObservableCollection<ItemSupplementWindow> _Item = new ObservableCollection<ItemSupplementWindow>();
        #region デストラクタ

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ParaSupplementWindowBase()
        {
            // All cleanup sits under disposing, so this finalizer call only marks the object as
            // disposed.
            Dispose(false);
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Makes every Dispose call after the first a no-op.
        /// </summary>
        bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                if (ucWindow != null)
                {
                    ucWindow.Close();
                    ucWindow = null;
                }
                this._Item.Clear();
                this._Item = null;
                if (this._Ctrl != null)
                {
                    this._Ctrl.LayoutUpdated -= _Ctrl_LayoutUpdated;
                }
                // With _Ctrl null, a later CreateOpen or Base_Loaded returns at once.
                this._Ctrl = null;

                if (this._hwndSource != null)
                {
                    this._hwndSource.RemoveHook(WndProc);
                }
                this._hwndSource = null;
                this.ThisSourceHandle = IntPtr.Zero;
            }
        }
        #endregion

    }
}
