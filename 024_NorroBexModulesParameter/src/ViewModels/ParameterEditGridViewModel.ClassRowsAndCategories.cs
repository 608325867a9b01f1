/*
 * Drives the parameter edit grid's cell-level behaviour: the floating cell menu, highlighting of
 * the selected column, menu enablement for the selected axis, class-row display and category and
 * IO-bit filtering. On each layout pass `FlexGridItem_LayoutUpdated` decides whether
 * `OpenCellMenu` or `CloseCellMenu` runs, based on the selection and shared state flags. Component
 * IDs are resolved from a column's binding path through `GetHeaderCompornentId`, and most other
 * methods start from that ID. The class-expansion switch and the category selectors both rewrite
 * row text or visibility, then end with `_fGridFilter.Apply()`, so the grid filter runs last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using DataItem = NorroBex.Modules.Parameter.DataItem;
using Controls = NorroBex.Modules.Parameter.Controls;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Functions.Jaltavia;

namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel
    {
        #region PrivateMethod

        /// <summary>
        /// グリッドセルのレイアウト更新時のハンドラ（セル選択時にも呼ばれる）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlexGridItem_LayoutUpdated(object sender, EventArgs e)
        {
            //選択セルの行・列インデックスを保持
            CellRange cellRange = FlexGridItem.Selection;
            // Any exception in this handler is swallowed, because it runs on every layout pass,
            // including plain selection changes.
            try
            {
                // 変更内容貼り付け
                if (_CellContextMenuItem != null)
                {
                    // The Paste entry's enabled state is refreshed on every pass, so it follows
                    // the clipboard: it is enabled exactly when the clipboard holds text.
                    var ItemPaste = _CellContextMenuItem.FirstOrDefault(x => x.ID.Equals(DataItem.MenuItemID.CellMenu_Paste));
                    if (ItemPaste != null)
                    {
                        if (Clipboard.ContainsText() == true)
                        {
                            ItemPaste.MenuEnabled = true;
                        }
                        else
                        {
                            ItemPaste.MenuEnabled = false;
                        }
                    }
                }


                //行・列インデックスが負数の場合はWC指定か選択ヘッダなので抜ける。
                if (cellRange.Row < 0 || cellRange.Column < 0)
                {
                    //WC指定の場合、ポップアップメニューは表示されないので非表示処理は不要のはずだが、念のため・・
                    if (_CellMenu != null)
                    {
                        CloseCellMenu();
                    }
                    // A negative row or column means no single cell is selected. The menu is
                    // closed and nothing further is checked.
                    return;
                }

                //選択列のコンポーネントIDを取得
                uint iCompornentId;
                // If the column does not map to an axis, `iCompornentId` stays `uint.MaxValue` and
                // is still passed to the option-module check below.
                GetHeaderCompornentId(cellRange.Column, out iCompornentId);

                #region 評価用・認定用オプションモジュールの場合非表示

                // Columns of option modules never get the cell menu.
                if (_productInfoService.IsOptionModule(iCompornentId, 0) == true)
                {
                    if (_CellMenu != null)
                    {
                        CloseCellMenu();
                    }
                    return;
                }

                #endregion

                //表示条件を満たす場合はメニューを開き、それ以外は閉じる
                if (_SubMenuVisibleFlg && _ColumnOnLineFlg && !_EditFlg && !_ProcessRunningFlg && _EditNGFlg == 0 && _CompareFlg == 0
                       || _ColumnOnLineFlg == false && _HeaderClickFlg == 0)
                {
                    // `&&` binds tighter than `||`, so the menu opens in two cases. The first is
                    // online with the submenu flag set, no edit, no running process, no edit-NG
                    // and no compare mode. The second is offline with `_HeaderClickFlg` equal to
                    // 0, in which case `OpenCellMenu` receives 0.
                    OpenCellMenu(_HeaderClickFlg);
                }
                else if (_CellMenu != null)
                {
                    CloseCellMenu();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 選択されているセルのある列の背景色を変える
        /// </summary>
        /// <param name="iNowCol"></param>
        private void ChangeSelectColColor(int iNowCol)
        {
            // Colours the new column as selected, marks the header items of the same axis, and
            // restores the colours of the previously selected column.
            var dataGrid = FlexGridItem;

            //選択列の列の色を変える
            dataGrid.Columns[iNowCol].Background = _SELECTCOL_COLOR;
            dataGrid.Columns[iNowCol].Foreground = _SELECT_COLOR;
            dataGrid.Columns[iNowCol].HeaderForeground = Brushes.Black;
            uint iCompornentId;
            //ヘッダ部関係
            if (GetHeaderCompornentId(iNowCol, out iCompornentId))
            {
                // Every header item with the same `ServoId` and `IsDiffOtherAxisTarget` as the
                // selected column's header is flagged selected, and all others are cleared.
                // Several columns of one servo therefore highlight together.
                var axis = _HeaderItem.FirstOrDefault(x => x.CompornentId == iCompornentId);
                if (axis != null){
                    foreach (var headeritem in _HeaderItem)
                    {
                        if (headeritem.ServoId == axis.ServoId && headeritem.IsDiffOtherAxisTarget == axis.IsDiffOtherAxisTarget)
                        {
                            headeritem.SelectFlg = true;
                        }
                        else
                        {
                            headeritem.SelectFlg = false;
                        }
                    }
                }
            }
            uint sCompornentId;
            //プルダウン関係
            var ctrlrow = dataGrid.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));
            // This step runs only when a column-header row tagged "ctrlRow" exists. The component
            // ID comes from the current grid selection, not from `iNowCol`.
            if ((ctrlrow != null)&&(GetHeaderCompornentId(out sCompornentId)))
            {
                foreach (var headeritem in _HeaderItem)
                {
                    if (headeritem.CompornentId == sCompornentId)
                    {
                        // Setting the opposite value first means the final assignment always
                        // differs from the one before it, so a setter that reacts only to changes
                        // still fires.
                        headeritem.SelectCompornentFlg = false;
                        headeritem.SelectCompornentFlg = true;
                    }
                    else
                    {
                        // Same toggle as above, ending at false for every header item that is not
                        // the selected component.
                        headeritem.SelectCompornentFlg = true;
                        headeritem.SelectCompornentFlg = false;
                    }
                }
            }

            if (iNowCol != _OldSelectCol)
            {

                // If columns have been removed since the last selection, the stored index could be
                // past the end, so it falls back to 0.
                if (dataGrid.Columns.Count <= _OldSelectCol)
                {
                    _OldSelectCol = 0;
                }

                //１つ前に選択していた列の色を元に戻す（_OldSelectColが０以上の場合処理を行う）
                if (_OldSelectCol > 0)
                {
                    // Colours are restored only when the stored index is above zero, so column 0
                    // is never reset here. The stored index is then replaced with the new column.
                    dataGrid.Columns[_OldSelectCol].Background = _DEFCOL_COLOR;
                    dataGrid.Columns[_OldSelectCol].Foreground = _NOSELECT_COLOR;
                    dataGrid.Columns[_OldSelectCol].HeaderForeground = Brushes.White;
                }
                //今回の_OldSelectColを保持。１つ前に選択していた列で色を戻す。
                _OldSelectCol = iNowCol;
            }

        }


        /// <summary>
        /// サブメニューのメニュー活性化の制御
        /// </summary>
        private void ChangeMenuEnabled(ItemParameterHeader header, int ColIndex)
        {
            //ヘッダーが検出された場合
            if (header.OnFlg == true)
            {
                // Path for an axis that is present (`OnFlg`): read, write and import are enabled
                // first, then narrowed by the login and mode checks below.
                MenuEnabled.MPE720ServoTabNm = string.Empty;
                MenuEnabled.ServoEditRead = true;
                MenuEnabled.ServoAllRead = true;
                MenuEnabled.ServoEditWrite = true;
                //ファイルインポート
                MenuEnabled.FileImportUsr = true;
                MenuEnabled.ServoAllWrite = true;
                // `_SafetyOptionIsAsmx` is recomputed from the component's axis info every time
                // the menu state is refreshed.
                var _comp = _componentService.GetComponent(header.CompornentId);
                _SafetyOptionIsAsmx = _AsmxComponentService.GetServoAxisOptionIsAsmx(_comp.GetAxisInfo());
                // `_LoginCondition` is filled by reference with whether a user is logged in.
                JaltaviaUserInfoManager.Instance.IsExistLoggedInUser(ref _LoginCondition);
                // A safety-option axis with no logged-in user loses every write, import,
                // parameter-save and initialise entry.
                if (_SafetyOptionIsAsmx && !_LoginCondition)
                {
                    MenuEnabled.ServoEditWrite = false;
                    MenuEnabled.ServoAllWrite = false;
                    MenuEnabled.TextFileImport = false;
                    MenuEnabled.FileImportUsrs = false;
                    MenuEnabled.FileImportUsr = false;
                    //全旋再書込、全軸再書込のMenuEnabled = falseで
                    //共通で使用しているParaSavelistを活性制御してしまう為回すのこと(＃44156対応)
                    MenuEnabled.ParaSavelist = false;
                    //サーボ標準値書き込み → 初期化
                    MenuEnabled.ServoInit = false;
                }
                //EL都合で全旋書込みボタンのみ例外で１度ログイン中であれば使用不可時も活性状態にしていたが
                //よりわかりやすくする為、通常通り全旋書込機能は活性化する(＃44157対応に伴い追加)
                if (_productInfoService.IsOptionModule(header.CompornentId, 0))
                {
                    // Writing to all axes is disabled only for option-module components.
                    MenuEnabled.ServoAllWriteAllAxis = false;
                }
                else
                {
                    MenuEnabled.ServoAllWriteAllAxis = true;
                }

                // `ServoFlashWrite` is touched only while `_FlashWriteFlag` is set. Otherwise it
                // keeps whatever value it had before.
                if (_FlashWriteFlag)
                {
                    if (_SafetyOptionIsAsmx && !_LoginCondition)
                    {
                        MenuEnabled.ServoFlashWrite = false;
                    }
                    else
                    {
                        MenuEnabled.ServoFlashWrite = true;
                    }
                }

                // In MPE mode a header with `IsPnlCommandFlag` disables base initialisation, as
                // does a safety-option axis with no login. In all other cases it is enabled.
                // `ServoInit` below follows the same rule.
                if (_interprocComService.AppExecMode == AppExecMode.MPE
                    && header.IsPnlCommandFlag == true)
                {
                    MenuEnabled.ServoInitBase = false;
                }
                else if (_SafetyOptionIsAsmx && !_LoginCondition)
                {
                    MenuEnabled.ServoInitBase = false;
                }
                else
                {
                    MenuEnabled.ServoInitBase = true;
                }
                if (_interprocComService.AppExecMode == AppExecMode.MPE
                    && header.IsPnlCommandFlag == true)
                {
                    MenuEnabled.ServoInit = false;
                }
                else if (_SafetyOptionIsAsmx && !_LoginCondition)
                {
                    MenuEnabled.ServoInit = false;
                }
                else
                {
                    MenuEnabled.ServoInit = true;
                }
                MenuEnabled.CompareBase = true;
                MenuEnabled.CompareServo = true;
                //軸間値複写
                MenuEnabled.AxisValCopy = true;
                // In MPE mode the controller tab and every controller read and write entry are
                // enabled, and project save is disabled. A column whose name contains "Controller"
                // also loses axis value copy.
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    MenuEnabled.ProjectSave = false;
                    //静止パラメータ比較　MPE720操作
                    MenuEnabled.CompareCtrlSaveValue = true;

                    MenuEnabled.MPE720ControllerTabVisibility = Visibility.Visible;
                    MenuEnabled.CtrlValReadBase = true;
                    MenuEnabled.CtrlValReadSelectAxis = true;
                    MenuEnabled.CtrlValReadAllAxis = true;

                    MenuEnabled.ServoValWriteToCtrlValBase = true;
                    MenuEnabled.ServoValWriteToCtrlValSelectAxis = true;
                    MenuEnabled.ServoValWriteToCtrlValAllAxis = true;

                    MenuEnabled.CtrlValWriteToServoValBase = true;
                    MenuEnabled.CtrlValWriteToServoValSelectAxis = true;
                    MenuEnabled.CtrlValWriteToServoValAllAxis = true;

                    //コントローラー列にて軸間値複写をさせないように
                    if (FlexGridItem.Columns[ColIndex].ColumnName.IndexOf("Controller") > -1)
                        MenuEnabled.AxisValCopy = false;
                }

            }
            else//ヘッダーが軸内に存在しない場合
            {
                // When the axis is not present, servo read, write, flash and initialise are all
                // disabled. File import, base compare and axis value copy stay enabled.
                MenuEnabled.ServoEditRead = false;
                MenuEnabled.ServoAllRead = false;
                MenuEnabled.ServoEditWrite = false;
                MenuEnabled.ServoAllWrite = false;
                MenuEnabled.ServoFlashWrite = false;

                MenuEnabled.FileImportUsr = true;

                MenuEnabled.ServoInitBase = false;
                MenuEnabled.ServoInit = false;
                MenuEnabled.CompareBase = true;
                MenuEnabled.CompareServo = false;
                //軸間値複写
                MenuEnabled.AxisValCopy = true;
                // In MPE mode this branch does the reverse of the present-axis branch: project
                // save is on, and the controller tab is collapsed with every controller entry
                // disabled.
                if (_interprocComService.AppExecMode == AppExecMode.MPE)
                {
                    MenuEnabled.ProjectSave = true;
                    //静止パラメータ比較　MPE720操作
                    MenuEnabled.CompareCtrlSaveValue = false;
                    //MPE720のサーボタブの名称を変更／設定ファイルから読み込んで使う
                    if (_openMode == OpenTaskMode.OpenProject)
                    {
                        // The servo tab caption comes from the resource file, with a different key
                        // when the task was opened as a project.
                        MenuEnabled.MPE720ServoTabNm = _resourceService.GetResourceString(_resxName, "MENU_TAB_MPE720_PROJECT");
                    }
                    else
                    {
                        MenuEnabled.MPE720ServoTabNm = _resourceService.GetResourceString(_resxName, "MENU_TAB_VIEWER");
                    }


                    MenuEnabled.MPE720ControllerTabVisibility = Visibility.Collapsed;
                    MenuEnabled.CtrlValReadBase = false;
                    MenuEnabled.CtrlValReadSelectAxis = false;
                    MenuEnabled.CtrlValReadAllAxis = false;

                    MenuEnabled.ServoValWriteToCtrlValBase = false;
                    MenuEnabled.ServoValWriteToCtrlValSelectAxis = false;
                    MenuEnabled.ServoValWriteToCtrlValAllAxis = false;

                    MenuEnabled.CtrlValWriteToServoValBase = false;
                    MenuEnabled.CtrlValWriteToServoValSelectAxis = false;
                    MenuEnabled.CtrlValWriteToServoValAllAxis = false;
                }

            }
        }

        /// <summary>
        /// 表示されているセルのあるカラムからヘッダに対応したコンポーネントIDを取得する
        /// </summary>
        /// <param name="compornentId"></param>
        private bool GetHeaderCompornentId(out uint compornentId)
        {
            // `Selection.Column` may be -1 when nothing is selected. The overload below then
            // returns false.
            int Col = FlexGridItem.Selection.Column;
            return GetHeaderCompornentId(Col, out compornentId);
        }

        /// <summary>
        /// 指定したカラムからヘッダに対応したコンポーネントIDを取得する
        /// </summary>
        /// <param name="compornentId"></param>
        private bool GetHeaderCompornentId(int iCol, out uint compornentId)
        {
            bool bRet = false;
            // `uint.MaxValue` is the "no component" value left in the out parameter whenever this
            // method returns false.
            compornentId = uint.MaxValue;

            // Only an index from 0 to `Columns.Count - 1` is looked up. For a grid of 5 columns,
            // indexes 0–4 pass and 5 returns false.
            if (iCol >= 0 && FlexGridItem.Columns.Count()-1 >= iCol)
            {
                string sBind = FlexGridItem.Columns[iCol].Binding.Path.Path;
                // The column's binding path is the key the model uses to find the axis component.
                bRet = _observableParameterModel.GetAxisCompornentId(sBind, out compornentId);
            }
           return bRet;
        }

        /// <summary>
        /// 選択軸の対象のサーボＩＤを取得する
        /// </summary>
        /// <param name="servoId"></param>
        private bool GetHeaderServoId(out uint servoId)
        {
            bool bRet = false;
            // `servoId` stays 0 and the method returns false when the selected column has no
            // component or that component is missing from `DictAxisInfo`.
            servoId = 0;
            uint compornentId;
            if (GetHeaderCompornentId(out compornentId))
            {
                Dictionary<uint, ItemParameterHeader> dictStatic = _observableParameterModel.DictAxisInfo;
                if (dictStatic.ContainsKey(compornentId))
                {
                    servoId = dictStatic[compornentId].ServoId;
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 軸間取得対象軸の取得可否を取得する
        /// </summary>
        /// <param name="servoCmpId"></param>
        /// <param name="sServoNm"></param>
        /// <returns></returns>
        private bool GetHeaderIsSupported(uint servoCmpId, ref string sServoNm)
        {
            // The default is "supported". Only a known header with `IsSupported == 0` turns the
            // result false and supplies its servo name through `sServoNm`.
            bool bRet = true;
            Dictionary<uint, ItemParameterHeader> dictStatic = _observableParameterModel.DictAxisInfo;
            List<uint> compIdList = _componentService.GetComponentList(servoCmpId);
            if (compIdList.Count > 0)
            {
                // Only the first component returned for the servo is checked, and an empty list
                // leaves the result true.
                if (dictStatic.ContainsKey(compIdList[0])
                    && dictStatic[compIdList[0]].IsSupported == 0)
                {
                    sServoNm = dictStatic[compIdList[0]].ServoNm;
                    bRet = false;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 軸間取得対象軸の存在確認を取得する
        /// </summary>
        /// <param name="servoCmpId"></param>
        /// <returns></returns>
        private bool GetHeaderOnFlg(uint servoCmpId)
        {
            // The result is false when the servo has no components or its first component is not
            // in `DictAxisInfo`. Otherwise it is that header's `OnFlg`.
            bool bRet = false;
            Dictionary<uint, ItemParameterHeader> dictStatic = _observableParameterModel.DictAxisInfo;
            List<uint> compIdList = _componentService.GetComponentList(servoCmpId);
            if (compIdList.Count > 0)
            {
                if (dictStatic.ContainsKey(compIdList[0])){
                    bRet = dictStatic[compIdList[0]].OnFlg;
                }
            }

            return bRet;
        }

        /// <summary>
        /// セル右クリック時のメニューオープン
        /// </summary>
        /// <param name="celltype">セルの種類(0:クリック位置がヘッダ,0以外クリック位置がNo列)</param>
        private void OpenCellMenu(int celltype)
        {
            try
            {
                // While a cell is being edited the menu is never shown.
                if (_EditFlg == true)
                {
                    CloseCellMenu();
                    return;
                }

                // Offline, only `celltype` 0 may open the menu.
                if (_ColumnOnLineFlg == false && celltype > 0)
                {
                    CloseCellMenu();
                    return;
                }

                var dataGrid = FlexGridItem;
                Controls.ICellMenuWindowViewModel cellMenuVM;

                //選択に表示されている矩形のセル情報を取得（この矩形情報を基にメニュー位置を算出）
                var _selectRect = dataGrid.Marquee;
                // The grid's Marquee is the selection rectangle the menu is placed against. If it
                // is missing or hidden, there is nothing to anchor to.
                if (_selectRect == null || _selectRect.Visibility != Visibility.Visible)
                {
                    CloseCellMenu();
                    return;
                }

                // A Marquee not connected to a presentation source cannot be mapped to screen
                // coordinates. The screen point from `PointToScreen` is in device pixels, and it
                // is converted with `TransformFromDevice` into the units used by `Window.Left` and
                // `Window.Top`.
                PresentationSource source = PresentationSource.FromVisual(_selectRect);
                if (source == null)
                {
                    CloseCellMenu();
                    return;
                }
                //選択セルを全画面上の表示位置（論理座標）に変換
                Point cellscNormalPoint = _selectRect.PointToScreen(new Point(0, 0));
                //論理座標を実表示座標に変換
                cellscNormalPoint = PresentationSource.FromVisual(dataGrid).CompositionTarget.TransformFromDevice.Transform(cellscNormalPoint);

                //相対座標を使って、メニューの位置を算出
                //セルの表示位置からメニュー表示位置を算出
                //ウィンドウの右端を超えて表示されるかどうかチェックが必要
                if (_CellMenu == null)
                {
                    // The menu window is created once and reused, and the Read and Write commands
                    // are attached only at creation. `CloseCellMenu` nulls the field, so the next
                    // open builds a new window.
                    _CellMenu = new Controls.ucCellMenuWindow(_resourceService);
                    _CellMenu.Focusable = false;
                    _CellMenu.Owner = _OwnerWindow;
                    cellMenuVM = _CellMenu.CellMenuWindowVM;
                    cellMenuVM.ReadCommand = new DelegateCommand(SubMenuReadClick);
                    cellMenuVM.WriteCommand = new DelegateCommand(SubMenuWriteClick);
                }
                else
                {
                    cellMenuVM = _CellMenu.CellMenuWindowVM;
                }
                // The cell type is passed on to the menu's view model each time, including when
                // the window is reused.
                cellMenuVM.DispCellType = celltype;

                // サブメニューの位置合わせ用 右クリック時の一番右にある列の範囲をしめるrectを取る

                Window ownerwindow = _OwnerWindow;
                // The usable width is the owner's `ActualWidth` minus its horizontal padding. With
                // a width of 1200 and padding of 10 on each side, it is 1180, clamped at 0.
                int desktoplength = (int)(ownerwindow.ActualWidth - ownerwindow.Padding.Left - ownerwindow.Padding.Right);
                if (desktoplength < 0) desktoplength = 0;

                // ウィンドウの左からの距離
                Point ownerpoint = _selectRect.TranslatePoint(new Point(0, 0), ownerwindow);
                // 表示しない条件
                bool closedFlg = _selectRect.ActualWidth <= 2 || desktoplength < ownerpoint.X + _selectRect.ActualWidth;

                // The menu is hidden when the selection is 2 units wide or less, or when its right
                // edge already lies beyond the usable width. For example, X=1100 plus width 100 is
                // greater than 1180, so the menu is hidden.
                if (closedFlg)
                {
                    // サブメニューを表示しない
                    CloseCellMenu();
                    return;
                }

                //表示位置が行く基点(x)座標
                if (desktoplength < ownerpoint.X + _selectRect.ActualWidth + _CELLMENU_ActWidth)
                {
                    // If the menu would overflow on the right, it is placed to the left of the
                    // cell instead, using its measured width.
                    double menuWidth = _CellMenu.ActualWidth;
                    // Before the window has been laid out, `ActualWidth` is 0, so half of
                    // `_CELLMENU_ActWidth` is used to estimate the shift.
                    if (menuWidth <= 0) menuWidth = _CELLMENU_ActWidth / 2d;
                    _CellMenu.Left = cellscNormalPoint.X - menuWidth;
                }
                else
                    _CellMenu.Left = cellscNormalPoint.X + _selectRect.ActualWidth;

                //表示位置が行く基点(y)座標
                switch (celltype)
                {
                    // The vertical offset depends on `celltype`. For type 0 the menu is raised by
                    // 1.5 column-header heights.
                    case 0: //No.クリック時のメニューが右端行に表示ならExe1の２行目
                        _CellMenu.Top = cellscNormalPoint.Y - dataGrid.ColumnHeaders.ActualHeight * 1.5;
                        break;
                    // For type 1 the menu is raised by one column-header height.
                    case 1://選択ヘッダクリック時
                        _CellMenu.Top = cellscNormalPoint.Y - dataGrid.ColumnHeaders.ActualHeight;
                        break;
                    // For any other type the menu is raised by the height of the selection
                    // rectangle.
                    default:
                        _CellMenu.Top = cellscNormalPoint.Y - _selectRect.ActualHeight;
                        break;
                }


                if (_CellMenu != null)
                {
                    // `Show` runs only for a window not yet loaded. A reused, visible window is
                    // only repositioned.
                    if (_CellMenu.IsLoaded == false)
                    {
                        _CellMenu.Show();
                        // Clearing `ClosedFlag` lets the next `CloseCellMenu` run its teardown.
                        // Focus then returns to the grid so that keyboard and wheel input keep
                        // going to it.
                        _CellMenu.CellMenuWindowVM.ClosedFlag = false;
                        //メニュー構成がExe1の２行目の場合はWChみたいにホイールで選択位置以上下遷移を無くす為
                        //キーダウンイベントが必要になる。サブメニュー領域に触ると初期位置選択される不具合を防ぐ為、遷移前に割り込む用にサブメニューを表示したらマウスフォーカスを移動
                        dataGrid.Focus();
                    }
                }
            }
            catch
            {}
        }

        /// <summary>
        /// セル右クリック時のメニュークローズ
        /// </summary>
        private void CloseCellMenu()
        {
            try
            {
                // Teardown runs once per window: `ClosedFlag` stops a second close from clearing
                // and disposing the view model again.
                if (_CellMenu != null)
                {
                    //サブメニュー退避先から戻す際、ローカル変数の退避させるのダブルクリアになるのを防ぐフラグ
                    if (!(_CellMenu.CellMenuWindowVM.ClosedFlag))
                    {
                        // The commands are released, the view model is disposed and the
                        // `DataContext` is cleared before the window closes.
                        _CellMenu.CellMenuWindowVM.ClosedFlag = true;
                        if (_CellMenu != null || _CellMenu.IsActive)
                        {
                            _CellMenu.CellMenuWindowVM.ReadCommand = null;
                            _CellMenu.CellMenuWindowVM.WriteCommand = null;
                            _CellMenu.CellMenuWindowVM.Dispose();
                            _CellMenu.DataContext = null;
                            _CellMenu.Close();
                        }
                    }
                    // The field is cleared even when teardown was skipped, so the next open
                    // creates a fresh window.
                    _CellMenu = null;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 表示行　クラス番号にあわせたユーザ定数、パラメータ名、単位、チェックボックスの状態を変更
        /// </summary>
        /// <param name="rowItem">対象データ</param>
        /// <param name="axisdat">表示列のデータリスト</param>
        private void ChangeRowClassName(ItemParameterDisp rowItem, IList<ItemParameterEditValue> axisdat)
        {
            //クラス対象行設定
            var classrow = axisdat.FirstOrDefault(x => x.ParameterId == rowItem.ParameterId
                                                    && x.ClassNo > 0
                                                    && x.ClassPos == rowItem.ClassPos);

            //パラメータ名を取得したデータから表示する
            //小クラス情報
            if (classrow == null
                || string.IsNullOrEmpty(classrow.ClassPosNm))
            {
                // When no class entry matches, or its name is empty, the row shows dashes and both
                // selection IDs are set to -1.
                rowItem.DispUserConstant = "－";
                rowItem.DispParameterName = "－";
                rowItem.DispUnit = "－";

                rowItem.SelectNibbleDataId = -1;
                rowItem.SelectDecDataId = -1;
            }
            else
            {
                // The position label covers the entry's width. `ClassPos` 4 with `Size` 3 gives
                // "4-6", and `Size` 1 gives just "4".
                int iCLsPos = classrow.ClassPos;
                int iCLsSize = classrow.Size;
                string sCLsPos = iCLsPos.ToString();
                if (iCLsSize > 1)
                    sCLsPos = iCLsPos.ToString() + "-" + (iCLsPos + iCLsSize - 1).ToString();

                // The normal label is the row's user constant, a dot, then the position label, for
                // example "X.4-6".
                string sDisp = rowItem.UserConstant + "." + sCLsPos;

                if (_ClassSelectedFlg == true)
                {
                    if (ParameterCommon.CHECK_NibbleType(classrow.EditType)
                        || ParameterCommon.CHECK_NibbleExType(classrow.EditType))
                    {//ニブル型ならにワード名
                        // In class-expanded mode, nibble-type entries show two spaces, then the
                        // position and the digit suffix, without the user constant.
                        sDisp = "  " + sCLsPos + _DigitNm ;
                    }
                    else if (ParameterCommon.CHECK_BitType(classrow.EditType))
                    {//ビット型ならビット名
                        // In class-expanded mode, bit-type entries show two spaces, then the
                        // position and the bit suffix. Other edit types keep the dotted label.
                        sDisp = "  " + sCLsPos+ _BitNm;
                    }
                }
                rowItem.DispUserConstant = sDisp;
                //パラメータ名
                rowItem.DispParameterName = classrow.ClassPosNm; 
                // The class number from the axis data replaces the row's own number.
                rowItem.ClassNo = classrow.ClassNo;
                //単位用の参照単位チェック
                if (_RefUnitSelectedFlg && classrow.RefUnitFlg)
                    rowItem.DispUnit = string.IsNullOrEmpty(rowItem.Unit) ? "－" : classrow.Unit_Conversion;
                else
                    rowItem.DispUnit = string.IsNullOrEmpty(rowItem.Unit) ? "－" : classrow.Unit;
                // Both selection IDs follow the class number, so the value selectors point at this
                // class entry.
                rowItem.SelectNibbleDataId = classrow.ClassNo;
                rowItem.SelectDecDataId = classrow.ClassNo;
            }
        }

        /// <summary>
        /// 表示行の見えるクラスに書き換え
        /// </summary>
        private void ChangeClassRowVisible()
        {
            // Each non-class row is always visible. A row marked as a class row is visible only
            // while class expansion is on.
            foreach (var row in FlexGridItem.Rows)
            {
                var rowItem = row.DataItem as ItemParameterDisp;
                if (rowItem != null)
                {
                    // A non-class row that still carries a class number has its `Tag` reset to 0.
                    if (rowItem.ClassFlg == false)
                    {
                        row.Visible = true;
                        if (rowItem.ClassNo > 0)
                        {
                            row.Tag = 0;
                        }
                    }
                    else
                    {
                        //クラス展開中のクラス番号・ビットクラスを取得し画面用の項目に設定
                        row.Visible = _ClassSelectedFlg;
                        // When expanded, each class head row is relabelled from the data list
                        // stored in the selected axis column's `Tag`.
                        if (_ClassSelectedFlg == true)
                        {
                            rowItem.ClassHeadOpenFlg = true;
                            uint compId = 0;
                            string sBindName = string.Empty;
                            if (GetHeaderCompornentId(out compId))
                            {
                                sBindName = _observableParameterModel.GetAxisBindingName(compId);
                            }
                            if (sBindName != string.Empty)
                            {
                                // The column is looked up by the axis binding name, and its `Tag`
                                // is expected to hold that axis's edit values.
                                var axisitem = FlexGridItem.Columns[sBindName].Tag as List<ItemParameterEditValue>;
                                if (axisitem != null)
                                {
                                    // The head entry is the one with class number 0 and the same
                                    // parameter ID, unit and base edit type as the row.
                                    var classhead = axisitem.FirstOrDefault(x => x.ParameterId == rowItem.ParameterId
                                                                            && x.Unit == rowItem.Unit
                                                                            && x.BaseEditType == rowItem.BaseEditType
                                                                            && x.ClassNo == 0);
                                    if (classhead != null)
                                    {
                                        row["DispUserConstant"] = _MARK_OPEN + classhead.UserConstant;
                                    }
                                    else
                                    {
                                        // If no head entry matches, dashes are shown in place of
                                        // the user constant.
                                        row["DispUserConstant"] = " －  －";
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        ///ヘッダ行を必要に応じて表示/非表示
        /// </summary>
        private void ChangeClassHeaderRowVisible()
        {
            var dataGrid = FlexGridItem;
            // `_CompareFlg` selects the path. 0 is normal display, 1–5 hand off to
            // `ChangeDispMode`, and any other value changes nothing.
            switch (_CompareFlg)
            {
                case 0:
                    foreach(var row in dataGrid.Rows)
                    {
                        var rowItem = row.DataItem as ItemParameterDisp;
                        if (rowItem != null)
                        {
                            // This branch applies to class rows whose `DecDataId` is zero or less.
                            if (rowItem.ClassFlg == true
                                && (rowItem.ClassFlg == false || rowItem.DecDataId <= 0))
                            {
                                //クラス展開していない場合は非表示
                                if (_ClassSelectedFlg == false)
                                {
                                    row.Visible = false;
                                    // `CompValFlg` records which numbering the row uses: 1 while
                                    // collapsed, where the row is hidden, and 0 while expanded.
                                    rowItem.CompValFlg = 1; //平常時はクラスヘッダーの番号でクラス展開する
                                }
                                else
                                {
                                    rowItem.CompValFlg = 0; //クラス展開時はクラス番号を変更せず使う
                                }
                            }
                        }
                    }
                    // The filter is applied here as well as by callers, so it runs with the
                    // visibility just set.
                    _fGridFilter.Apply();
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    ChangeDispMode();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region FlexGridDropdownのイベント（ItemSourceを返てくる。

        /// <summary>
        /// セレクトコンボ切り替えイベント
        /// </summary>
        /// <param name="selectItem"></param>
        internal void CategorySelected(ItemParameterCategory selectItem)
        {
            // A null selection leaves the filters untouched.
            if (selectItem == null)
            {
                return;
            }

            var dataGrid = FlexGridItem;
            var categoryId = selectItem.CategoryId;
            // Nothing is filtered until the filter object and the grid columns exist.
            if (_fGridFilter == null
                || dataGrid == null || dataGrid.Columns.Count <= 0)
            {
                return;
            }
            SelectItem = selectItem;
            // Two column filters are used. "CategoryNameId" holds normal categories and
            // "CustomizeVal" holds customised groups. Each path below clears the one it does not
            // use.
            var filter = _fGridFilter.GetColumnFilter(dataGrid.Columns["CategoryNameId"]);
            var cutomFilter = _fGridFilter.GetColumnFilter(dataGrid.Columns["CustomizeVal"]);
            //IndexOf(0)の場合（Null Value）
            if (categoryId == 0)
            {
                // Category 0 shows everything by clearing both filters.
                filter.Clear();
                cutomFilter.Clear();
            }
            //IndexOf(0xFFFF)の場合（Default Value）
            else if (categoryId == 65535)
            {
                // Category 65535 also clears both filters.
                filter.Clear();
                cutomFilter.Clear();
            }
            else if (categoryId >= 60001 && categoryId <= 60015)
            {
                // 全項目外の場合
                filter.Clear();

                // IDs 60001–60015 select a custom group. The offset 1–15, for example 3 for 60003,
                // goes to `TransBitShiftValue`.
                ValueFilter vFilter = cutomFilter.ValueFilter;
                IEnumerable<object> values = new List<object>();
                UInt32 custNo = TransBitShiftValue(categoryId - 60000);

                // The filter first holds just `custNo`. It is replaced below if any row value
                // shares a bit with it.
                vFilter.Values = new object[] { custNo };

                // Each distinct non-zero `CustomizeVal` that has any bit in common with `custNo`
                // is collected, so rows in several groups still match.
                foreach (UInt32 custVal in DispData.Where(x => x.CustomizeVal != 0)
                                                    .Select(x => x.CustomizeVal).Distinct())
                {
                    if ((custNo & custVal) != 0)
                    {
                        values = values.Concat(new object[] { custVal });
                    }
                }

                // If no value matched, the filter keeps the single `custNo` value.
                if (values.Count() != 0)
                {
                    vFilter.Values = values;
                }

            }
            else
            {
                // Any other ID filters on the category column.
                cutomFilter.Clear();
                //設定ツールのカテゴリレベル対応に合わせている
                ValueFilter vFilter = filter.ValueFilter;
                // Category 520 also shows categories 500 and 510.
                if (categoryId == 520)
                {
                    vFilter.Values = new object[] { 500, 510, 520 };
                }
                else
                {
                    uint tmpCategoryId = categoryId;
                    vFilter.Values = new object[] { tmpCategoryId };
                }
            }
            // Class-row visibility is recalculated before the filter runs, then the first visible
            // cell is selected.
            ChangeClassHeaderRowVisible();

            _fGridFilter.Apply();
            SelectVisibleFirstCell();

            // In compare mode the copy-head check states are refreshed after filtering.
            if (_CompareFlg != 0)
            {
                ChangeCopyHeadCheckedState();
            }
        }

        /// <summary>
        /// 第2、第3セレクト変更時に呼ばれる（ＩＯビット情報専用）
        /// </summary>
        /// <param name="ioIdList">ＩＯビットID情報リスト</param>
        public void IOCategorySelected(uint[] ioIdList)
        {
            // Same guard as `CategorySelected`: no filter object or no columns means nothing
            // happens.
            var dataGrid = FlexGridItem;
            if (_fGridFilter == null
                || dataGrid == null || dataGrid.Columns.Count <= 0)
            {
                return;
            }

            //ユニットドロップダウンリストは、一度クリアしてリストを再作成する
            //これをしないと再度このイベントが呼ばれてIndexが一旦０にする動作がまた呼ばれてしまう為
            //Filterの第3段を設定してもすぐ第2段に遷移してしまう。
            var uFilter = _fGridFilter.GetColumnFilter(dataGrid.Columns["DispUserConstant"]);
            // The user-constant filter is switched to Condition while values are set, and back to
            // None once it has been applied.
            uFilter.FilterType = FilterType.Condition;
            // An empty ID list removes the IO-bit restriction.
            if (ioIdList.Length == 0)
            {
                uFilter.Clear();
            }
            else
            {
                //パラメータIDでフィルタする。
                ValueFilter vFilter = uFilter.ValueFilter;
                List<object> values = new List<object>();

                // 重複IOBITがあるパラメータ表示用に表示されたIdのユーザ定数で表示するように変更
                foreach (var t in DispData.ToList())
                {
                    // The filter matches displayed user constants, not IDs. Each row whose
                    // `ParameterId` is in the list adds its `DispUserConstant`, with duplicates
                    // added once.
                    for (int i = 0; i < ioIdList.Length; i++)
                    {
                        if (ioIdList[i] == t.ParameterId)
                        {
                            if (!values.Contains(t.DispUserConstant))
                            {
                                values.Add(t.DispUserConstant);
                            }
                        }
                    }

                }

                // If no row matched, the filter's previous values are left unchanged.
                if (values.Count() != 0)
                {
                    vFilter.Values = values;
                }
            }
            // Class visibility is refreshed and the filter applied in the same order as in
            // `CategorySelected`.
            ChangeClassHeaderRowVisible();

            _fGridFilter.Apply();
            SelectVisibleFirstCell();

            // Resetting the type after `Apply` leaves this column with no active filter type until
            // the next IO selection.
            uFilter.FilterType = FilterType.None;
        }
        #endregion

        #region 外部とのやりとり

        /// <summary>
        /// クラス展開のスイッチが切り替わる際にイベントを呼ぶ。
        /// </summary>
        /// <param name="bSelectFlg"></param>
        private void rbClassSelected(bool? bSelectFlg)
        {
            // A null switch state is ignored.
            if (bSelectFlg == null)
            {
                return;
            }

            // The flag is stored before the empty-grid check, so it is kept even when there are no
            // rows.
            _ClassSelectedFlg = (bool)bSelectFlg;
            var flexgridItem = FlexGridItem;

            if (flexgridItem == null || flexgridItem.Rows.Count <= 0)
            {
                return;
            }
            // The cell helper gets the same flag so that cell rendering matches the row text.
            _gridCell.ClassSelectedFlg = _ClassSelectedFlg;
            //行表示をクラス表示に合わせて書き換え
            SetClassRowDisp();

            // Row text is rewritten first, then visibility, then the header and filter pass, so
            // filtering sees the final labels and visibility.
            ChangeClassRowVisible();
            //行のフィルタもかける
            ChangeClassHeaderRowVisible();
            _fGridFilter.Apply();
        }

        /// <summary>
        /// クラス展開時の表示切り替え処理
        /// </summary>
        private void SetClassRowDisp()
        {
            var flexgridItem = FlexGridItem;

            // Nothing is rewritten without rows, a mapped axis column, or that column's data list
            // in `Tag`.
            if (flexgridItem == null || flexgridItem.Rows.Count <= 0)
            {
                return;
            }
            uint iCompornentId = 0;
            string sAxisBinding = string.Empty;

            // The selected column's component gives the axis binding name, which names the column
            // holding the data list.
            if (GetHeaderCompornentId(out iCompornentId))
            {
                sAxisBinding = _observableParameterModel.GetAxisBindingName(iCompornentId);
            }
            if (sAxisBinding == string.Empty)
            {
                return;
            }
            // If the column's `Tag` is not a list of `ItemParameterEditValue`, the rewrite stops.
            var axisitem = flexgridItem.Columns[sAxisBinding].Tag as List<ItemParameterEditValue>;

            if (axisitem == null)
            {
                return;
            }
            //クラスパラメータ
            foreach (ItemParameterDisp row in flexgridItem.ItemsSource)
            {
                // Only rows with a class number above zero are relabelled from the axis data.
                if (row.ClassNo > 0)
                {
                    ChangeRowClassName(row, axisitem);
                }
            }
        }

        /// <summary>
        /// 選択肢表示の切り替え時に行表示を書き換える。
        /// </summary>
        /// <param name="bSelectFlg"></param>
        private void rbChoiceSelected(bool? bSelectFlg)
        {
            // A null switch state is ignored.
            if (bSelectFlg == null)
            {
                return;
            }

            // The flag is stored even when the grid is empty, and the rows are rewritten only when
            // rows exist.
            _ChoiceSelectedFlg = (bool)bSelectFlg;
            var dataGrid = FlexGridItem;

            if (dataGrid == null || dataGrid.Rows.Count <= 0)
            {
                return;
            }
            // The cell helper gets the same flag before the row choice names are rewritten.
            _gridCell.ChoiceSelectedFlg = _ChoiceSelectedFlg;
            //行表示を書き換え
            ChangeRowChoiceName();
        }
        #endregion
    }
}
