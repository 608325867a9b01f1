/*
 * Edits an axis value as a combo box that offers a drop-down of allowed values. Beside the cell it
 * shows a floating, topmost supplement window holding the setting range and default value. Loaded
 * opens the drop-down, creates the window and hooks the host window's messages. LayoutUpdated then
 * keeps the window next to the cell, or closes it once the cell leaves the displayed tree.
 * WM_ACTIVATEAPP closes the window when the application loses activation and recreates it when the
 * application is activated again. Unloaded closes the window, detaches the handlers and the hook,
 * and releases the item list. ucWindow is the shared state, and each path that closes it also sets
 * it to null.
 */
using C1.WPF.FlexGrid;
using NorroBex.Modules.TableEdit.Controls;
using NorroBex.Modules.TableEdit.DataItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace NorroBex.Modules.TableEdit.ParaGridCellFactorys
{
    public class ParaGridAxisDecEditCells : C1FlexComboBox
    {
        #region フィールド

        /// <summary>
        /// Handle of the hosting window, recorded when the hook is installed and zeroed on unload.
        /// </summary>
        private IntPtr ThisSourceHandle;
        /// <summary>
        /// The floating supplement window. It is null whenever none is open.
        /// </summary>
        ucSupplementWindow ucWindow;

        private HwndSource _hwndSource;

        /// <summary>
        /// The single entry shown in the supplement window. The collection wraps it because the
        /// window is constructed from a list.
        /// </summary>
        private ItemSupplementWindow _data = new ItemSupplementWindow();
        private ObservableCollection<ItemSupplementWindow> _Item = new ObservableCollection<ItemSupplementWindow>();

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="list">入力範囲</param>
        /// <param name="rowdat">選択行のパラメータ</param>
        public ParaGridAxisDecEditCells(List<string> list ,ItemParameterEditValue rowdat)
        {
            //初期化
            var tmp = (rowdat.Size * 2).ToString();
            // The range text is built as min + " - " + max. For example, a display min of 0 and
            // max of 255 gives "0 - 255".
            _data.SettingRangeVal = rowdat.GetDispMinVal() + " - " + rowdat.GetDispMaxVal();
            _data.DefInitVal = rowdat.GetInitialDispVal(false, string.Empty);
            _data.SettingVisible = "Collapsed";
            this._Item.Add(_data);

            VerticalAlignment = VerticalAlignment.Center;
            Padding = new Thickness(3.0d, 0.0d, 0.0d, 0.0d);

            IsDropDownEnabled = true;
            // The input method is turned off, so typed characters go straight into the value.
            SetValue(InputMethod.IsInputMethodEnabledProperty, false);
            this.DropDownItems = list;

            Loaded += ParaGridAxisDecEditCells_Loaded;
            Unloaded += ParaGridAxisDecEditCells_Unloaded;
            LayoutUpdated += ParaGridAxisDecEditCells_LayoutUpdated;    // 親ウィンドウの移動時に再描画の為
        }
        #endregion

        #region "親ウィンドウがUpdate"
        /// <summary>
        /// 親ウィンドウがUpdateされた時に発生
        /// (親ウィンドウの再レイアウト時の、画面位置合わせ）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParaGridAxisDecEditCells_LayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated fires on any layout pass, so an open window is repositioned on every
            // pass.
            if (ucWindow != null)
            {
                if (PresentationSource.FromVisual(this) == null)
                {
                    // 親ウィンドウから、消えたとき。
                    ucWindow.Close();
                    ucWindow = null;
                }
                else
                {
                    // 上記以外
                    System.Windows.Point pt = this.PointToScreen(new Point(0, 0));

                    // サブウィンドウが、親ウィンドウの外へ飛出さない様に、在中判定
                    var _window = Application.Current.MainWindow;

                    // Usable width of the main window: ActualWidth minus its left and right
                    // Padding.
                    int paddingWith = (int)(_window.ActualWidth - _window.Padding.Left - _window.Padding.Right);

                    System.Windows.Point p = this.TranslatePoint(new Point(0, 0), _window);
                    // If the window would run past the right edge, it moves to the left of the
                    // cell. For example, a usable width of 800 with the cell at x 600, 100 wide,
                    // and a window 150 wide gives 850 > 800, so Left becomes the cell's screen x
                    // minus 150.
                    if (paddingWith < (p.X + this.ActualWidth + ucWindow.ActualWidth))
                    {
                        ucWindow.Left = pt.X - ucWindow.ActualWidth;
                    }
                    else
                    {
                        ucWindow.Left = pt.X + this.ActualWidth;
                    }
                    // After layout, the bottom of the window sits 5 pixels above the top of the
                    // cell.
                    ucWindow.Top = pt.Y - ucWindow.ActualHeight - 5;
                    // Focus returns to the combo box so typing continues there rather than in the
                    // topmost window.
                    this.Focus();
                }
            }
        }
        #endregion

        #region "アンロード発生"
        /// <summary>
        /// アンロードが発生したときに起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParaGridAxisDecEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            //--- オープンしている子ウィンドウを閉じる
            if (ucWindow != null)
            {
                ucWindow.Close();
                ucWindow = null;
            }

            // The list is emptied and released along with the window.
            this._Item.Clear();
            this._Item = null;

            Loaded -= ParaGridAxisDecEditCells_Loaded;
            LayoutUpdated -= ParaGridAxisDecEditCells_LayoutUpdated;
            Unloaded -= ParaGridAxisDecEditCells_Unloaded;

            // Removing the hook stops the host window from calling WndProc on this discarded cell.
            _hwndSource.RemoveHook(WndProc);
            _hwndSource = null;
            ThisSourceHandle = IntPtr.Zero;
        }
        #endregion

        #region "Loaded"
        /// <summary>
        /// ロード完了時におこるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParaGridAxisDecEditCells_Loaded(object sender, RoutedEventArgs e)
        {
            //--- ドロップダウンが表示されていない場合、表示
            if (IsDroppedDown == false)
            {
                // The drop-down opens as soon as the editor appears, so the allowed values show
                // without a click.
                IsDroppedDown = true;
            }
            //--- 子ウィンドウを表示
            CreateOpen();
            // The hook is installed after the window is created.
            SetHwndSource();
        }
        #endregion

        #region 親ウィンドウとの Hook クラス
        private void SetHwndSource()
        {
            // The cell's presentation source is the host window's HwndSource. A null result leaves
            // no hook installed.
            _hwndSource = PresentationSource.FromVisual(this) as HwndSource;

            if (_hwndSource == null)
            {
                return;
            }

            ThisSourceHandle = _hwndSource.Handle;

            _hwndSource.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 0x1C) //WM_ACTIVATEAPP
            {
                // wParam 0 means the application is being deactivated, and 1 that it is being
                // activated.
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
                    // On activation the window is created again at its initial place beside the
                    // cell.
                    CreateOpen();
                }
            }
            // Returns zero without setting handled, so the host window still processes every
            // message.
            return IntPtr.Zero;
        }
        #endregion

        #region "子ウィンドウ作成"
        /// <summary>
        /// 子ウィンドウ作成
        /// </summary>
        private void CreateOpen()
        {
            if (this == null)
            {
                return;
            }

            // PointToScreen needs the cell to be connected to a presentation source, so no window
            // is opened while it is not.
            if (PresentationSource.FromVisual(this) == null)
            {
                return;
            }

            ucWindow = new ucSupplementWindow(this._Item);     // サブウィンドウをインスタンス化
            ucWindow.Topmost = true;                    // サブウィンドウのTopmostをtrue
            System.Windows.Point pt = this.PointToScreen(new Point(0, 0));
            // Initially the window sits to the right of the cell with its top 5 pixels above the
            // cell top. The next layout pass may move it above or to the left.
            ucWindow.Left = pt.X + this.ActualWidth;
            ucWindow.Top = pt.Y - 5;
            ucWindow.Show();                            // サブウィンドウのShow()
            this.Focus();
        }
        #endregion
    }
}
