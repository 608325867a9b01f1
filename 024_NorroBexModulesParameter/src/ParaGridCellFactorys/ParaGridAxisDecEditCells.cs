/*
 * Provides the grid's numeric edit cell: a combo box that opens its drop-down list on load and
 * shows a topmost supplement window beside the cell with the item's setting range, initial value
 * and auto-reflection marker. The constructor builds the single data item for that window. Loaded
 * opens the list, creates the window and hooks the host's message procedure. LayoutUpdated keeps
 * the window next to the cell, the hook closes or recreates the window on message 0x001C, and
 * Unloaded closes the window and detaches the handlers and the hook.
 */
using C1.WPF.FlexGrid;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>数値入力セルクラス<c>ParaGridAxisDecEditCells</c></summary>
    /// <remarks>数値付加情報用のエディットのクラス</remarks>
    public class ParaGridAxisDecEditCells : C1.WPF.FlexGrid.C1FlexComboBox
    {
        #region ##### メンバー #####
        IntPtr ThisSourceHandle = IntPtr.Zero;
        /// <summary>
        /// The supplement window, null whenever none is open; CreateOpen sets it, and
        /// LayoutUpdated, WndProc and Unloaded close it and set it back to null.
        /// </summary>
        private NorroBex.Modules.Parameter.Controls.ucSupplementWindow ucWindow;
        private HwndSource _hwndSource;

        /// <summary>
        /// The single data row shown in the supplement window through _Item; it is filled once in
        /// the constructor.
        /// </summary>
        private ItemSupplementWindow _data = new ItemSupplementWindow();
        private ObservableCollection<ItemSupplementWindow> _Item = new ObservableCollection<ItemSupplementWindow>();
        #endregion

        #region ##### コンストラクタ #####
        /// <summary>数値入力セルクラスのコンストラクタ<c>ParaGridAxisDecEditCells</c></summary>
        /// <param name="list">コンボリスト<c>List<string></c></param>
        /// <param name="rowdat">行データ<c>ItemParameterEditValue</c></param>
        public ParaGridAxisDecEditCells(List<string> list, ItemParameterEditValue rowdat, bool refUnitSelectedFlg)
        {
            // The range text is the minimum and maximum display values joined by " - ", for
            // example "0 - 100".
            _data.SettingRangeVal = rowdat.GetDispMinVal(refUnitSelectedFlg) + " - " + rowdat.GetDispMaxVal(refUnitSelectedFlg);
            _data.DefInitVal = rowdat.GetInitialDispVal(false, refUnitSelectedFlg, string.Empty);
            _data.SettingVisible = "Collapsed";
            if (rowdat.AutoReflectionFlg)
            {
                _data.AutoReflectVisible = Visibility.Visible;
            }
            else
            {
                _data.AutoReflectVisible = Visibility.Collapsed;
            }
            _Item.Add(_data);

            this.VerticalAlignment = VerticalAlignment.Center;
            Padding = new Thickness(3, 0, 0, 0);
            this.IsDropDownEnabled = true;

            //編集時の小文字テキストをIMEで大文字に変換されるのを防ぐためにIMEを無効化する。
            this.SetValue(InputMethod.IsInputMethodEnabledProperty, false);

            // The caller's list becomes the drop-down choices as given.
            this.DropDownItems = list;

            //Loadedイベントをハンドルして起動するタイミングを定める
            this.Loaded += new System.Windows.RoutedEventHandler(ParaGridAxisDecEditCells_Loaded);
            this.Unloaded += new RoutedEventHandler(ParaGridAxisDecEditCells_Unloaded);

            // ウィンドウの位置を調整用にこれを使う。
            this.LayoutUpdated += ParaGridAxisDecEditCells_LayoutUpdated;
        }
        #endregion

        private void ParaGridAxisDecEditCells_LayoutUpdated(object sender, EventArgs e)
        {
            // This handler runs on layout passes of the cell, so the open window follows the cell
            // whenever its layout changes.
            if (ucWindow != null)
            {
                // セルの描画位置を取得
                if (PresentationSource.FromVisual(this) == null)
                {
                    // Once the cell is no longer in a presentation source, the window is closed
                    // instead of moved.
                    ucWindow.Close();
                    ucWindow = null;
                    return;
                }

                Point controlScreenPos = this.PointToScreen(new Point(0, 0));
                Window window = Application.Current.MainWindow;
                // The available width is the main window's actual width minus its left and right
                // padding.
                int maxWidth = (int)(window.ActualWidth - window.Padding.Left - window.Padding.Right);
                Point controlWindowPos = this.TranslatePoint(new Point(0, 0), window);

                // ウィンドウの調整
                // 現在位置+ウィンドウの幅がメインウィンドウの幅より広い場合は、ウィンドウをコントロールの左側に寄せるように調整する。
                if (maxWidth < controlWindowPos.X + this.ActualWidth + ucWindow.ActualWidth)
                {
                    ucWindow.Left = controlScreenPos.X - ucWindow.ActualWidth;
                }
                else
                {
                    ucWindow.Left = controlScreenPos.X + this.ActualWidth;
                }
                // The window's bottom sits 5 pixels above the cell's top.
                ucWindow.Top = controlScreenPos.Y - ucWindow.ActualHeight - 5;
                // Focus returns to the cell after each move.
                this.Focus();

            }
        }

        private void ParaGridAxisDecEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ucWindow != null)
            {
                //チェック結果のウィンドウを閉じる
                ucWindow.Close();
                ucWindow = null;
            }

            // After this _Item is null; because Loaded is also detached below, this instance does
            // not try to open the window again.
            _Item.Clear();
            _Item = null;

            // analyzer:ignore nfcb-single-param-ctor -unload no need
            this.Loaded -= new System.Windows.RoutedEventHandler(ParaGridAxisDecEditCells_Loaded);
            // analyzer:ignore nfcb-single-param-ctor -unload no need
            this.LayoutUpdated -= ParaGridAxisDecEditCells_LayoutUpdated;
            // analyzer:ignore nfcb-single-param-ctor -unload no need
            this.Unloaded -= new RoutedEventHandler(ParaGridAxisDecEditCells_Unloaded);

            // Removing the hook stops WndProc from being called after unload.
            _hwndSource?.RemoveHook(WndProc);
            _hwndSource = null;
            ThisSourceHandle = IntPtr.Zero;
        }

        private void ParaGridAxisDecEditCells_Loaded(object sender, RoutedEventArgs e)
        {

            // コンボのリストボックスが閉じている場合は、開く。
            if (!IsDroppedDown)
            {
                // The list is opened before the window is created, so both appear when the cell is
                // loaded.
                IsDroppedDown = true;
            }

            CreateOpen();

            SetHwndSource();
        }


        private void SetHwndSource()
        {

            // This is the Win32 source hosting the cell; its messages reach WndProc until Unloaded
            // removes the hook.
            _hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            if (_hwndSource == null)
            {
                //解除ボタンのDownイベントで呼ばれると来ないと思うけど一応
                return;
            }
            ThisSourceHandle = _hwndSource.Handle;
            _hwndSource.AddHook(WndProc);
        }

        /// <summary>
        /// Reacts only to message 0x001C, where wParam 0 closes the window and wParam 1 calls
        /// CreateOpen; no message is marked handled, and zero is returned.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // 0:無効
            // 1:アクティブ
            // 2:マウスクリックしてアクティブ
            // WM_ACTIVATE
            if (msg == 0x001C)
            {
                // WA_INACTIVE
                if (wParam.ToInt32() == 0)
                {
                    // 非アクティブ時はウィンドウを閉じる
                    if (ucWindow != null)
                    {
                        //チェック結果のウィンドウを閉じる
                        ucWindow.Close();
                        ucWindow = null;
                    }
                }
                // WA_ACTIVE
                else if (wParam.ToInt32() == 1)
                {
                    // アクティブ時は新たに開く
                    CreateOpen();
                }

            }


            return System.IntPtr.Zero;
        }

        /// <summary>
        /// ウィンドウ生成
        /// </summary>
        private void CreateOpen()
        {

            // PointToScreen needs a presentation source, so no window is made while the cell has
            // none.
            if (PresentationSource.FromVisual(this) == null)
            {
                return;
            }


            // 補足表示のウィンドウを表示する。
            ucWindow = new Controls.ucSupplementWindow(_Item);
            ucWindow.Topmost = true;

            //ウィンドウの開始位置を決める
            Point controlScreenPos = this.PointToScreen(new Point(0, 0));
            // The window starts to the right of the cell, 5 pixels above its top; the next
            // LayoutUpdated moves it above the cell or to its left as space allows.
            ucWindow.Left = controlScreenPos.X + this.ActualWidth;
            ucWindow.Top = controlScreenPos.Y - 5;
            ucWindow.Show();
            this.Focus();

        }
    }
}
