/*
 * Customises a C1 FlexGrid parameter grid by deriving from its CellFactory. After the base factory
 * builds each default header or cell, the column's binding path decides whether that content is
 * replaced: paths containing "Axis" or "Controller" get per-component header and value controls,
 * and "DispUserConstant" gets copy check boxes. Value cells are matched to ItemParameterEditValue
 * entries held in each column's Tag, and those entries drive colouring, read-only state and the
 * editor chosen in CreateCellEditor. Borders of all other columns are recorded in _RowBorderList
 * as their cells are created, repainted for row selection whenever an Axis or Controller cell is
 * built, and dropped in DisposeCell. _observableParameterModel and _parameterEditGridVM are not
 * set by the constructor and must be assigned before the grid renders, because the paths that use
 * them dereference them without null checks.
 */
using C1.WPF.FlexGrid;
using C1.WPF.FlexGrid.Cells;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// パラメータグリッドのセル固定を行う
    /// </summary>
    internal class ParameterGridBaseCell : CellFactory
    {
        /// <summary>
        /// Supplies the component id for a column's binding path and the axis binding name and axis
        /// index for a component id. It is set from outside after construction, and every Axis or
        /// Controller header and cell calls it directly.
        /// </summary>
        public IObservableParameterModel _observableParameterModel;
        /// <summary>
        /// Header items matched to a column by CompornentId; their flags are bound into the custom
        /// header controls. Header creation tolerates null here and then simply leaves the header
        /// controls unbound.
        /// </summary>
        public ObservableCollection<ItemParameterHeader> _HeaderData;

        /// <summary>
        /// IsClassSelectedFlg
        /// </summary>
        public bool ClassSelectedFlg { get; set; } = false;
        /// <summary>
        /// IsChoiceSelectedFlg
        /// </summary>
        public bool ChoiceSelectedFlg { get; set; } = false;
        /// <summary>
        /// IsRefUnitSelectedFlg
        /// </summary>
        public bool RefUnitSelectedFlg { get; set; } = false;

        /// <summary>
        /// SelectNoDataStr
        /// </summary>
        public string SelectNoDataStr { get; set; }

        /// <summary>
        /// _CellContextMenu
        /// </summary>
        public ContextMenu _CellContextMenu { get; set; }

        /// <summary>
        /// コピーチェックボックス表示フラグ
        /// </summary>
        public bool CopyCheckBoxDispFlg { get; set; } = false;

        /// <summary>
        /// 選択列のセルBorderリストを保持する
        /// </summary>
        private Dictionary<CellRange, Border> _RowBorderList = new Dictionary<CellRange, Border>();

        /// <summary>
        /// Both services are resolved once in the constructor. This one provides AppExecMode, which
        /// selects the complex-mode header layout, and it is passed into the servo name header
        /// control.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;
        /// <summary>
        /// Assigned from outside. It is the binding source for the header copy check box and the
        /// source of CopyCheckCommand for each row, so it must be set whenever CopyCheckBoxDispFlg
        /// is true.
        /// </summary>
        public IParameterEditGridViewModel _parameterEditGridVM;
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hederItem">ヘッダリスト</param>
        /// <param name="container">Unityコンテナのインスタンス</param>
        public ParameterGridBaseCell(ObservableCollection<ItemParameterHeader> hederItem, IUnityContainer container)
        {
            _HeaderData = hederItem;
            _container = container;

            // Resolving here means both services must already be registered in the container when
            // the factory is created, not merely when the grid first draws.
            _interprocComService = _container.Resolve<IInterprocessComService>();
            _resourceService = _container.Resolve<IResourceService>();

        }

        /// <summary>
        /// 列ヘッダ生成処理
        /// </summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="bdr">Border</param>
        /// <param name="rng">表示位置</param>
        public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // With no data rows the header is left exactly as passed in; even the base content is
            // not created.
            if (grid.Rows.Count <= 0)
            {
                return;
            }
            var row = grid.Rows[rng.Row];
            var column = grid.Columns[rng.Column];
            var pinfo = column.PropertyInfo;
            // Every later branch tests this path by substring, so any property name containing
            // "Axis" or "Controller" takes the component header branches.
            var bindingPath = column.Binding.Path.Path;

            // The base call must run first: it puts the default TextBlock into bdr.Child, and the
            // branches below read its Text before replacing it.
            base.CreateColumnHeaderContent(grid, bdr, rng);
            // Null when no column header row is tagged "compRow"; the later branches treat null as
            // "no connected-component row shown", which also enables the header context menus.
            Row compRow = grid.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("compRow"));

            if (bindingPath.IndexOf("Axis") > -1 || bindingPath.IndexOf("Controller") > -1)
            {
                // Header row 0 of an Axis or Controller column shows the servo name control. The
                // component-row, axis-name and monitor-row layouts are all handled in the else
                // branch.
                if (rng.Row == 0)
                {
                    //軸、制御Ｖヘッダ（１行目）
                    var headerCmp = new ParaGridServoNameHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground, _interprocComService);
                    // If the default child is not a TextBlock, the servo name control still
                    // replaces it, but without text, tooltip or bindings.
                    if (bdr.Child is TextBlock txtBlock)
                    {
                        headerCmp.ServoNmText = txtBlock.Text;
                        headerCmp.Margin = new Thickness(0);
                        if (_HeaderData != null)
                        {
                            foreach (var header in _HeaderData)
                            {
                                // The id depends only on bindingPath, so it is the same on every
                                // pass. If the lookup fails, the loop stops on its first pass and
                                // the header control stays unbound.
                                uint id = 0;
                                if (!_observableParameterModel.GetAxisCompornentId(bindingPath, out id))
                                {
                                    break;
                                }

                                // For the header item of this column's component, OnFlg,
                                // ProjectSaveFlg and SelectFlg are bound so the header control
                                // follows that item. If several items share the id, each one
                                // rebinds and the last one wins.
                                if (header.CompornentId == id)
                                {
                                    // The control keeps a reference to the border that hosts it.
                                    headerCmp.Tag = bdr;
                                    headerCmp.Value = header.OnFlg;
                                    headerCmp.ToolTip = header.ServoNm;

                                    var onFlg = new Binding("OnFlg");
                                    onFlg.Source = header;
                                    headerCmp.SetBinding(ParaGridServoNameHeaderCells.ValueProperty, onFlg);

                                    var prjFlg = new Binding("ProjectSaveFlg");
                                    prjFlg.Source = header;
                                    headerCmp.SetBinding(ParaGridServoNameHeaderCells.ProjectSaveProperty, prjFlg);

                                    var selectFlg = new Binding("SelectFlg");
                                    selectFlg.Source = header;
                                    headerCmp.SetBinding(ParaGridServoNameHeaderCells.SelectingProperty, selectFlg);
                                }
                            }
                        }
                        //ヘッダセルの内容はクリアしておく
                        bdr.Child = null;
                        // The original border child is cleared, and zero padding lets the custom
                        // control fill the whole cell.
                        bdr.Padding = new Thickness(0);
                    }
                    // This assignment runs even when the default child was not a TextBlock, so row
                    // 0 of these columns always ends up with the servo name control.
                    bdr.Child = headerCmp;
                }
                else
                {
                    // This applies only to Axis columns, and only to the header row tagged
                    // "compRow". Controller columns never show the connected-component text.
                    if (bindingPath.IndexOf("Axis") > -1 && compRow != null && rng.Row == compRow.Index)
                    {
                        //軸の接続コンポーネント行
                        uint bindCmpId = 0;
                        if (bdr.Child is TextBlock txtBlock
                            && _observableParameterModel.GetAxisCompornentId(bindingPath, out bindCmpId)
                            && _HeaderData != null)
                        {
                            // The value -1 means no header item was found for the component. The
                            // item's IsDiffOtherAxisTarget then picks the display: 0 shows the
                            // master text, 1 shows the target text with a check box, and any other
                            // value leaves the default header text.
                            int IsDiffOtherAxisTarget = -1;
                            ItemParameterHeader itemHeader = _HeaderData.FirstOrDefault(x => x.CompornentId == bindCmpId);
                            if (itemHeader != null)
                            {
                                IsDiffOtherAxisTarget = itemHeader.IsDiffOtherAxisTarget;
                            }

                            if (IsDiffOtherAxisTarget != -1)
                            {
                                string cmpNm = string.Empty;
                                if (IsDiffOtherAxisTarget == 0)
                                {
                                    //同一接続先はマスタ
                                    cmpNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "GRID_HEADER_COMP_MASTER");
                                    // The default TextBlock is reused in place, so it stays the
                                    // border's child and only its text and alignment change.
                                    txtBlock.Text = cmpNm;
                                    txtBlock.HorizontalAlignment = HorizontalAlignment.Left;
                                }
                                else if(IsDiffOtherAxisTarget == 1)
                                {
                                    //他の軸で必要な接続先は、チェックボックス付きで表示
                                    cmpNm = _resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "GRID_HEADER_COMP_TARGET");
                                    // The TextBlock must be detached from the border before it is
                                    // added to the StackPanel, because a WPF element can have only
                                    // one parent and adding it while still attached throws.
                                    bdr.Child = null;
                                    StackPanel panel = new StackPanel();
                                    panel.Orientation = Orientation.Horizontal;
                                    panel.HorizontalAlignment = HorizontalAlignment.Left;
                                    txtBlock.Text = cmpNm;
                                    txtBlock.VerticalAlignment = VerticalAlignment.Center;

                                    CheckBox chkBox = new CheckBox();
                                    chkBox.IsThreeState = false;
                                    chkBox.VerticalAlignment = VerticalAlignment.Center;
                                    chkBox.Margin = new Thickness(0, 0, 3, 0);
                                    // TwoWay with PropertyChanged writes each click straight into
                                    // the header item's IsTargetChecked, without waiting for focus
                                    // to leave.
                                    var IsTargetChecked = new Binding("IsTargetChecked");
                                    IsTargetChecked.Source = itemHeader;
                                    IsTargetChecked.Mode = BindingMode.TwoWay;
                                    IsTargetChecked.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                    chkBox.SetBinding(ToggleButton.IsCheckedProperty, IsTargetChecked);

                                    panel.Children.Add(chkBox);
                                    panel.Children.Add(txtBlock);
                                    bdr.Child = panel;
                                }
                            }
                        }
                    }

                    //監視のコンポーネント行判定に使用
                    Row ctrlRow = grid.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));

                    //高級モードで、監視のヘッダの時は特殊表示
                    if (_interprocComService.AppExecMode == AppExecMode.complexMode && ctrlRow != null)
                    {
                        // This layout is used only in complex mode, and only when a header row
                        // tagged "ctrlRow" exists. Row 1 shows the axis name control, and the
                        // ctrlRow row shows the monitor mark control.
                        if(rng.Row == 1)
                        {
                            //軸名、接続先（２列目）
                            var headerCmp = new ParaGridAxisNameHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground); ;
                            if (bdr.Child is TextBlock txtBlock)
                            {
                                // The control takes over the default text; the binding below ties
                                // its selection state to the header item's SelectCompornentFlg.
                                headerCmp.AxisNmText = txtBlock.Text;
                                headerCmp.Margin = new Thickness(0);
                                if (_HeaderData != null)
                                {
                                    foreach (var header in _HeaderData)
                                    {
                                        uint id = 0;
                                        // The lookup repeats the same test as the servo name
                                        // header: one failure ends the loop, so the control stays
                                        // without a tooltip, binding or context menu.
                                        if (!_observableParameterModel.GetAxisCompornentId(bindingPath, out id))
                                        {
                                            break;
                                        }

                                        if (header.CompornentId == id)
                                        {
                                            headerCmp.ToolTip = header.AxisNm;

                                            var selectFlg = new Binding("SelectCompornentFlg");
                                            selectFlg.Source = header;
                                            headerCmp.SetBinding(ParaGridAxisNameHeaderCells.SelectingProperty, selectFlg);

                                            //選択に関するコンテキストメニューを表示する場合の判定を追加
                                            //接続コンポーネント行がなく、コピーチェックボックス非表示の時
                                            if(compRow == null && !CopyCheckBoxDispFlg)
                                            {
                                                //かつ、(監視行が非表示　あるいは　監視のVが非表示）
                                                if(!ctrlRow.Visible || bindingPath.IndexOf("Controller") > -1 && !column.Visible)
                                                {
                                                    // The menu is attached only when there is no
                                                    // component row and no copy check box. Because &&
                                                    // binds tighter than ||, the visibility test reads:
                                                    // ctrlRow is hidden, or this is a Controller column
                                                    // whose own column is hidden.
                                                    headerCmp.ContextMenu = _CellContextMenu;
                                                }
                                            }
                                        }
                                    }
                                }
                                //ヘッダセルの内容はクリアしておく
                                bdr.Child = null;
                                // The default content is cleared and the padding removed before
                                // the control is installed, as in the row 0 case.
                                bdr.Padding = new Thickness(0);
                            }
                            bdr.Child = headerCmp;
                        }
                        else if(rng.Row == ctrlRow.Index)
                        {
                            //監視マーク（３列目＋１要素）
                            var headerCmp = new ParaGridControllerValHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground);
                            if (bdr.Child is TextBlock txtBlock)
                            {
                                headerCmp.NmText = txtBlock.Text;
                                headerCmp.Margin = new Thickness(0);
                                // The monitor mark control keeps its host border, like the servo
                                // name header.
                                headerCmp.Tag = bdr;
                                if (_HeaderData != null)
                                {
                                    foreach (var header in _HeaderData)
                                    {
                                        uint id = 0;
                                        if (!_observableParameterModel.GetAxisCompornentId(bindingPath, out id))
                                        {
                                            break;
                                        }

                                        if (header.CompornentId == id)
                                        {
                                            var selectFlg = new Binding("SelectCompornentFlg");
                                            selectFlg.Source = header;
                                            headerCmp.SetBinding(ParaGridControllerValHeaderCells.SelectingProperty, selectFlg);

                                            //軸列の監視ヘッダは、コピーチェックボックス非表示の時にコンテキストメニューを表示する
                                            if(bindingPath.IndexOf("Controller") < 0 && !CopyCheckBoxDispFlg)
                                            {
                                                // On the monitor row only Axis columns get the
                                                // context menu, and only while copy check boxes are
                                                // hidden. Controller columns never get it here.
                                                headerCmp.ContextMenu = _CellContextMenu;
                                            }
                                        }
                                    }
                                }
                                //ヘッダセルの内容はクリアしておく
                                bdr.Child = null;
                                bdr.Padding = new Thickness(0);
                            }
                            // As with the other header rows, the control replaces the cell even
                            // when the default child was not a TextBlock.
                            bdr.Child = headerCmp;
                        }
                    }
                    else if(compRow == null && !CopyCheckBoxDispFlg)
                    {
                        //簡易モード時は、コンテキストメニューを表示する
                        if (bdr.Child is TextBlock txtBlock)
                        {
                            //ヘッダセルの内容はクリアしておく
                            bdr.Child = null;

                            // Simple mode applies when the complex-mode test fails and there is no
                            // component row or copy check box. The same TextBlock was detached
                            // just above and is put back with the context menu and centred text.
                            txtBlock.ContextMenu = _CellContextMenu;
                            txtBlock.HorizontalAlignment = HorizontalAlignment.Stretch;
                            txtBlock.TextAlignment = TextAlignment.Center;
                            txtBlock.Margin = new Thickness(0, 0, 0, 0);

                            bdr.Child = txtBlock;
                        }
                    }
                }
            }
            else if (bindingPath.Equals("DispUserConstant"))
            {
                // The user-constant header becomes a check box only while copy check boxes are
                // shown; otherwise the base header content stays.
                if (CopyCheckBoxDispFlg)
                {
                    if (bdr.Child is TextBlock txtBlock)
                    {
                        //ヘッダセルの内容はクリアしておく
                        bdr.Child = null;

                        // The header text becomes the check box content, so clicking the label
                        // also toggles the box.
                        CheckBox chkBox = new CheckBox();
                        chkBox.Content = txtBlock;
                        // Three-state allows the indeterminate value. The TwoWay binding to
                        // CopyHeadIsChecked on the view model, updated on every change, decides
                        // which state the box actually shows.
                        chkBox.IsThreeState = true;
                        chkBox.VerticalContentAlignment = VerticalAlignment.Center;
                        chkBox.VerticalAlignment = VerticalAlignment.Center;
                        //先頭の状態を３択から２択にチェンジするバインド
                        var Head_IsChecked = new Binding("CopyHeadIsChecked");
                        Head_IsChecked.Source = _parameterEditGridVM;
                        Head_IsChecked.Mode = BindingMode.TwoWay;
                        Head_IsChecked.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        chkBox.SetBinding(ToggleButton.IsCheckedProperty, Head_IsChecked);
                        bdr.Child = chkBox;
                    }
                }

            }


        }

        /// <summary>
        /// セルコンテンツ生成処理
        /// </summary>
        /// <param name="grid">C1FlexGrid</param>
        /// <param name="bdr">Border</param>
        /// <param name="rng">表示位置</param>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // Unlike the header path, an empty grid also skips the base content here.
            if (grid.Rows.Count <= 0)
            {
                return;
            }
            var row = grid.Rows[rng.Row];
            var column = grid.Columns[rng.Column];
            var pinfo = column.PropertyInfo;
            var bindingPath = column.Binding.Path.Path;
            // Null when the row item is not an ItemParameterDisp. The Axis and Controller branches
            // then keep the base content, and copy check boxes are not built.
            var rowDat = row.DataItem as ItemParameterDisp;
            // The base content is created first; the branches below either restyle it or replace
            // it.
            base.CreateCellContent(grid, bdr, rng);

            //特殊セル加工処理
            if (bindingPath.IndexOf("Axis") > -1)
            {

                // The binding is named after the column's bound property and sourced from the row
                // item, so the custom control shows the same value the default cell would.
                var bind = new Binding(pinfo.Name);

                // Each Axis column carries its own list of edit values in Tag. A row's entry must
                // match all five keys, and Find returns the first match or null.
                if (column.Tag is List<ItemParameterEditValue> paramarEdit && rowDat != null)
                {
                    var nvElm = paramarEdit.Find(x => x.ParameterId == rowDat.ParameterId
                                                && x.BaseEditType == rowDat.BaseEditType
                                                && x.ClassFlg == rowDat.ClassFlg
                                                && x.ClassPos == rowDat.ClassPos
                                                && x.Unit == rowDat.Unit);


                    if (nvElm != null)
                    {
                        //編集種別：NibbleなのかつLフラグなし（表示）
                        if (!nvElm.ClassFlg && nvElm.ClassNo > 0)
                        {
                            // The selection flags and the no-data text are passed in at
                            // construction, so changing them later affects only cells created
                            // afterwards.
                            ParaGridNibbleCells aPki = new ParaGridNibbleCells(ChoiceSelectedFlg, SelectNoDataStr, RefUnitSelectedFlg);
                            aPki.ContextMenu = _CellContextMenu;
                            aPki.Tag = nvElm;
                            bdr.Child = aPki;
                            bdr.Padding = new Thickness(0);
                            bind.Source = rowDat;
                            aPki.SetBinding(ParaGridNibbleCells.ValueProperty, bind);

                            aPki.SetForeground(column.Foreground);
                            // When the ServoVal column is visible (compare mode), the diff marker
                            // comes from the row's CompValFlg; otherwise it comes from the edit
                            // entry's DiffFlg.
                            if (grid.Columns["ServoVal"].Visible)
                            {
                                aPki.SetCompareDiff(rowDat.CompValFlg);
                            }
                            else
                            {
                                aPki.SetCompareDiff(nvElm.DiffFlg);
                            }
                            // Items flagged for automatic reflection get a distinct background.
                            if (nvElm.AutoReflectionFlg)
                            {
                                aPki.SetAutoReflectionBack();
                            }

                            //レディーオンリー判定を追加
                            if (ParameterCommon.IsReadOnlyParameterItem(nvElm))
                            {
                                // Read-only items get the read-only background, and their context
                                // menu, set a few lines above, is removed again; the order of
                                // these steps matters.
                                aPki.SetReadOnlyBack();
                                aPki.ContextMenu = null;
                            }

                            //固定レディーオンリー変更された場合はちがいチェックは緑色表示（ただし、編集時のみ））
                            if (nvElm.ReadOnlyChangeFlg && nvElm.DiffFlg != 0 && !grid.Columns["ServoVal"].Visible)
                            {
                                // Green replaces the column foreground only in edit mode (ServoVal
                                // hidden), and only when the read-only state was changed and
                                // DiffFlg is non-zero.
                                aPki.SetForeground(Brushes.Green);
                            }


                        } //編集種別：Decimal（表示）
                        else if (ParameterCommon.CHECK_DeckType(nvElm.EditType))
                        {
                            // Decimal items use a control that also receives DispType. The
                            // colouring and read-only steps that follow mirror the nibble case.
                            ParaGridDecCells aPki = new ParaGridDecCells(ChoiceSelectedFlg, SelectNoDataStr, RefUnitSelectedFlg, nvElm.DispType);
                            aPki.ContextMenu = _CellContextMenu;
                            aPki.Tag = nvElm;
                            bdr.Child = aPki;
                            bdr.Padding = new Thickness(0);
                            bind.Source = rowDat;
                            aPki.SetBinding(ParaGridDecCells.ValueProperty, bind);

                            aPki.SetForeground(column.Foreground);
                            if (grid.Columns["ServoVal"].Visible)
                            {
                                aPki.SetCompareDiff(rowDat.CompValFlg);
                            }
                            else
                            {
                                aPki.SetCompareDiff(nvElm.DiffFlg);
                            }
                            if (nvElm.AutoReflectionFlg)
                            {
                                aPki.SetAutoReflectionBack();
                            }

                            //レディーオンリー判定を追加
                            if (ParameterCommon.IsReadOnlyParameterItem(nvElm))
                            {
                                aPki.SetReadOnlyBack();
                                aPki.ContextMenu = null;
                            }

                            //固定レディーオンリー変更された場合はちがいチェックは緑色表示（ただし、編集時のみ））
                            if (nvElm.ReadOnlyChangeFlg && nvElm.DiffFlg != 0 && !grid.Columns["ServoVal"].Visible)
                            {
                                aPki.SetForeground(Brushes.Green);
                            }

                        } //編集種別：Nibble、NibbleEx、Bit、Byte、Numberの場合（表示）
                        else if (ParameterCommon.CHECK_NibbleType(nvElm.EditType) || ParameterCommon.CHECK_NibbleExType(nvElm.EditType) || ParameterCommon.CHECK_BitType(nvElm.EditType) || ParameterCommon.CHECK_ByteType(nvElm.EditType) || ParameterCommon.CHECK_NumberType(nvElm.EditType))
                        {
                            // Taken together, the two branches below set Tag exactly when ClassNo
                            // is 0, whatever ClassFlg is. Rows with ClassNo above 0 never reach
                            // this branch, because the first branch claims non-class ones.
                            ParaGridAxisCells aPki = new ParaGridAxisCells(RefUnitSelectedFlg);
                            if (nvElm.ClassFlg && nvElm.ClassNo == 0)
                            {
                                aPki.Tag = nvElm;
                            }
                            else if (nvElm.ClassFlg == false && nvElm.ClassNo == 0)
                            {
                                aPki.Tag = nvElm;
                            }
                            aPki.ContextMenu = _CellContextMenu;
                            bdr.Child = aPki;
                            bdr.Padding = new Thickness(0);

                            bind.Source = rowDat;
                            aPki.SetBinding(ParaGridAxisCells.ValueProperty, bind);

                            aPki.SetForeground(column.Foreground);
                            //子ロボットが変更された行
                            if (grid.Columns["ServoVal"].Visible)
                            {
                                aPki.SetCompareDiff(rowDat.CompValFlg);
                            }
                            else
                            {
                                aPki.SetCompareDiff(nvElm.DiffFlg);
                            }
                            if (nvElm.AutoReflectionFlg)
                            {
                                aPki.SetAutoReflectionBack();
                            }

                            //レディーオンリー判定を追加
                            if (ParameterCommon.IsReadOnlyParameterItem(nvElm))
                            {
                                aPki.SetReadOnlyBack();
                                aPki.ContextMenu = null;
                            }

                            //固定レディーオンリー変更された場合はちがいチェックは緑色表示（ただし、編集時のみ））
                            if (nvElm.ReadOnlyChangeFlg && nvElm.DiffFlg != 0 && !grid.Columns["ServoVal"].Visible)
                            {
                                aPki.SetForeground(Brushes.Green);
                            }
                        }
                    }
                    else
                    {
                        // With no matching edit entry the cell gets no Tag. The diff marker is set
                        // only in compare mode, and no read-only or reflection styling is applied.
                        ParaGridAxisCells aPki = new ParaGridAxisCells(RefUnitSelectedFlg);
                        aPki.ContextMenu = _CellContextMenu;
                        bdr.Child = aPki;
                        bdr.Padding = new Thickness(0);

                        bind.Source = rowDat;
                        aPki.SetBinding(ParaGridAxisCells.ValueProperty, bind);

                        aPki.SetForeground(column.Foreground);
                        //子ロボットが変更された行
                        if (grid.Columns["ServoVal"].Visible)
                        {
                            aPki.SetCompareDiff(rowDat.CompValFlg);
                        }
                    }
                }

                //選択背景色を変更の為にリストを保持
                if (_RowBorderList.Count > 0)
                {
                    // Whenever an Axis cell is built, every recorded border from the other columns
                    // is repainted, so the selection highlight follows grid.Selection.Row.
                    // Selected row: header selected colour. Class parent rows (ClassFlg with
                    // DecDataId 0): dark grey. With ClassSelectedFlg, rows with ClassNo 0 or
                    // DecDataId above 0: dark grey. Column 5 is exempt from grey, and everything
                    // else takes column 0's background.
                    foreach (var key in _RowBorderList.Keys)
                    {
                        // Entries whose row index is at or beyond the current row count are
                        // skipped, which keeps lookups in range after rows are removed.
                        if (grid.Rows.Count > key.Row)
                        {
                            //選択行判定
                            if (key.Row == grid.Selection.Row)
                            {
                                _RowBorderList[key].Background = grid.ColumnHeaderSelectedBackground;
                            }
                            else
                            {
                                var item = grid.Rows[key.Row].DataItem as ItemParameterDisp;
                                // Example: a row with ClassFlg true and DecDataId 0 turns grey in
                                // column 2. In column 5 the same row falls through to the next
                                // test, and without ClassSelectedFlg it gets column 0's
                                // background.
                                if (item.ClassFlg && item.DecDataId == 0 && key.Column != 5)
                                {
                                    _RowBorderList[key].Background = Brushes.DarkGray;
                                }
                                else
                                {
                                    if (ClassSelectedFlg && (item.ClassNo == 0 || item.DecDataId > 0) && key.Column != 5)
                                    {
                                        _RowBorderList[key].Background = Brushes.DarkGray;
                                    }
                                    else
                                    {
                                        _RowBorderList[key].Background = grid.Columns[0].Background;
                                    }
                                }
                            }

                            //共通情報編集対象パラメータの場合に専用アイコンを表示する
                            if (key.Column == 1)
                            {
                                // Column 1 borders of rows whose BaseEditType lies in [200, 300)
                                // get the key icon instead of their content. For example, 250
                                // shows the icon and 300 does not.
                                var rowitemId = grid.Rows[key.Row].DataItem as ItemParameterDisp;
                                if (rowitemId != null)
                                {
                                    if (rowitemId.BaseEditType >= 200 && rowitemId.BaseEditType < 300)
                                    {
                                        var bdrKey = _RowBorderList[key];
                                        var imgkey = new Image();
                                        imgkey.Margin = new Thickness(5);
                                        // A new Image is loaded from a pack URI into this module's
                                        // Images folder each time the repaint runs, and it
                                        // replaces whatever the border held.
                                        var ic = new ImageSourceConverter();
                                        string maskPath = "pack://application:,,,/NorroBex.Modules.Parameter;component/Images/{0}";
                                        maskPath = string.Format(maskPath, "Key.png");
                                        imgkey.Source = (ImageSource)ic.ConvertFromString(maskPath);
                                        bdrKey.Child = imgkey;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (bindingPath.IndexOf("Controller") > -1)
            {
                //監視Ｖ
                var bind = new Binding(pinfo.Name);

                //コンポーネント監視は、Ｖ情報を持ったセルからリストを取得するように変更
                var nvElms = column.Tag as List<ItemParameterEditValue>;

                //監視情報を設定するため、軸列のタグからパラメータ情報を取得する
                List<ItemParameterEditValue> cmpRobotElms = null;
                // The monitor cell takes its component value from the Axis column of the same
                // component: the id comes from this column's path, and that column's edit list is
                // reached through its binding name.
                uint CompId = 0;
                if (_observableParameterModel.GetAxisCompornentId(bindingPath, out CompId))
                {
                    string axisBindingName = _observableParameterModel.GetAxisBindingName(CompId);
                    // The axis list is read only when the grid actually has a column with that
                    // name; otherwise cmpRobotElms stays null and the cell keeps its base content.
                    if (grid.Columns.Contains(axisBindingName))
                    {
                        cmpRobotElms = grid.Columns[axisBindingName].Tag as List<ItemParameterEditValue>;
                    }
                }

                // The same five-key match is run on two lists. bindV comes from the axis column
                // and feeds AxisValue; chkBindV comes from this column's own Tag and carries the
                // comparison flags.
                if (cmpRobotElms != null && rowDat != null)
                {
                    //コンポーネントバインド用の値を保持
                    var bindV = cmpRobotElms.Find(x => x.ParameterId == rowDat.ParameterId
                                                && x.BaseEditType == rowDat.BaseEditType
                                                && x.ClassFlg == rowDat.ClassFlg
                                                && x.ClassPos == rowDat.ClassPos
                                                && x.Unit == rowDat.Unit);

                    //チェック用バインド情報値を保持
                    var chkBindV = nvElms.Find(x => x.ParameterId == rowDat.ParameterId
                                                && x.BaseEditType == rowDat.BaseEditType
                                                && x.ClassFlg == rowDat.ClassFlg
                                                && x.ClassPos == rowDat.ClassPos
                                                && x.Unit == rowDat.Unit);

                    // Tag is set only when a check entry exists, and AxisValue may be null when
                    // the axis list has no match.
                    ParaGridControllerCells bindCmp = new ParaGridControllerCells(RefUnitSelectedFlg);
                    if (chkBindV != null)
                    {
                        //チェック用バインド値
                        bindCmp.Tag = chkBindV;
                    }
                    //コンポーネントバインド
                    bindCmp.AxisValue = bindV;

                    bdr.Child = bindCmp;
                    bdr.Padding = new Thickness(0);
                    bind.Source = rowDat;
                    // The displayed value is bound from the row item, as in Axis cells.
                    bindCmp.SetBinding(ParaGridControllerCells.ValueProperty, bind);

                    //チェック用フラグのバインド
                    var checkBind1 = new Binding("CtrlValCompEqualFlg");
                    checkBind1.Source = chkBindV;
                    // The equality and diff-colour flags are bound from the check entry, so the
                    // cell recolours whenever those flags change.
                    bindCmp.SetBinding(ParaGridControllerCells.CompEqualValueProperty, checkBind1);

                    var checkBind2 = new Binding("CtrlValCompDiffColorFlg");
                    checkBind2.Source = chkBindV;
                    bindCmp.SetBinding(ParaGridControllerCells.CompDiffColorProperty, checkBind2);
                }

                //選択背景色を変更の為にリストを保持
                if (_RowBorderList.Count > 0)
                {
                    // This is the same selection repaint as in Axis cells, except that column 4
                    // rather than column 5 is exempt from dark grey.
                    foreach (var key in _RowBorderList.Keys)
                    {
                        if (grid.Rows.Count > key.Row)
                        {
                            //選択行判定
                            if (key.Row == grid.Selection.Row)
                            {
                                _RowBorderList[key].Background = grid.ColumnHeaderSelectedBackground;
                            }
                            else
                            {
                                var item = grid.Rows[key.Row].DataItem as ItemParameterDisp;
                                if (item.ClassFlg && item.DecDataId == 0 && key.Column != 4)
                                {
                                    _RowBorderList[key].Background = Brushes.DarkGray;
                                }
                                else
                                {
                                    if (ClassSelectedFlg)
                                    {
                                        if (item.ClassNo == 0 || item.DecDataId > 0)
                                        {
                                            if (key.Column != 4)
                                            {
                                                _RowBorderList[key].Background = Brushes.DarkGray;
                                                // continue skips the fallback assignment below, so a
                                                // greyed border keeps its grey.
                                                continue;
                                            }
                                        }
                                    }

                                    _RowBorderList[key].Background = grid.Columns[0].Background;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //スレーブ行削除に伴い、コンポーネントＩＤを使用するように変更
                if (bindingPath.Equals("ServoVal"))//RC用軸名称背景色変更//
                {
                    // In rows with ClassNo above 0, the ServoVal text is left-aligned when
                    // ChoiceSelectedFlg is set and right-aligned otherwise. Other rows keep the
                    // base alignment.
                    if (bdr.Child is TextBlock txtBlock && rowDat != null && rowDat.ClassNo > 0)
                    {
                        if (ChoiceSelectedFlg)
                        {
                            txtBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        }
                        else
                        {
                            txtBlock.HorizontalAlignment = HorizontalAlignment.Right;
                        }
                    }

                }

                if (bindingPath.Equals("DispUserConstant"))
                {
                    //コピーチェクボックス表示
                    if (CopyCheckBoxDispFlg)
                    {

                        // The user-constant cell becomes a check box followed by the constant text
                        // only when the row item is an ItemParameterDisp.
                        if (rowDat != null)
                        {
                            StackPanel stackpanel = new StackPanel();
                            stackpanel.Orientation = Orientation.Horizontal;
                            TextBlock task = new TextBlock();
                            task.Text = rowDat.DispUserConstant;
                            task.VerticalAlignment = VerticalAlignment.Center;
                            task.Margin = new Thickness(2, 0.5, 0, 0);
                            TextTrimToolTip.SetAutoTooltip(task, true);
                            CheckBox chkBox = new CheckBox();
                            chkBox.VerticalAlignment = VerticalAlignment.Center;
                            // The row receives the view model's copy command each time its cell is
                            // built, which requires _parameterEditGridVM to be set.
                            rowDat.ChangeCheckBoxCommand = _parameterEditGridVM.CopyCheckCommand;
                            Binding CopyIsChecked = null;
                            // Class parent rows (ClassFlg with ClassNo 0) get a three-state box
                            // bound to IsCopyParentTarget; every other row gets a two-state box
                            // bound to IsCopyTarget. Both bindings are TwoWay and update on each
                            // change.
                            if (rowDat.ClassFlg && rowDat.ClassNo == 0)
                            {
                                chkBox.IsThreeState = true;
                                CopyIsChecked = new Binding("IsCopyParentTarget");
                                CopyIsChecked.Source = rowDat;
                                CopyIsChecked.Mode = BindingMode.TwoWay;
                                CopyIsChecked.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                chkBox.SetBinding(ToggleButton.IsCheckedProperty, CopyIsChecked);
                            }
                            else
                            {
                                chkBox.IsThreeState = false;
                                CopyIsChecked = new Binding("IsCopyTarget");
                                CopyIsChecked.Source = rowDat;
                                CopyIsChecked.Mode = BindingMode.TwoWay;
                                CopyIsChecked.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                chkBox.SetBinding(ToggleButton.IsCheckedProperty, CopyIsChecked);
                            }
                            chkBox.VerticalContentAlignment = VerticalAlignment.Center;
                            chkBox.VerticalAlignment = VerticalAlignment.Center;
                            // With ClassSelectedFlg, child rows (ClassNo above 0) are indented by
                            // 16 so they sit under their parent's box.
                            if (rowDat.ClassNo > 0 && ClassSelectedFlg)
                            {
                                chkBox.Margin = new Thickness(16, 0, 0, 0);
                            }

                            // Whether the box can be used follows the row's IsCopyCheckBxEnabled.
                            var CopyIsEnabled = new Binding("IsCopyCheckBxEnabled");
                            CopyIsEnabled.Source = rowDat;
                            chkBox.SetBinding(UIElement.IsEnabledProperty, CopyIsEnabled);

                            stackpanel.Children.Add(chkBox);
                            stackpanel.Children.Add(task);

                            bdr.Child = stackpanel;
                        }


                    }
                }

                // Only cells outside the Axis and Controller columns reach this point. A cell
                // recreated at the same range overwrites its earlier border, so the repaint loops
                // always target the border currently shown.
                if (!_RowBorderList.ContainsKey(rng))
                {
                    _RowBorderList.Add(rng, bdr);
                }
                else
                {
                    _RowBorderList[rng] = bdr;
                }
                }
        }

        /// <summary>
        /// Only Axis columns get custom editors. An edit entry that is missing, read-only or
        /// imported yields the base editor disabled, which blocks editing of that cell.
        /// </summary>
        public override FrameworkElement CreateCellEditor(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            var row = grid.Rows[rng.Row];
            var column = grid.Columns[rng.Column];
            var pinfo = column.PropertyInfo;
            var bindingPath = column.Binding.Path.Path;

            //特殊セル加工処理
            if (bindingPath.IndexOf("Axis") > -1)
            {
                new Binding(pinfo.Name);
                var rowDat = row.DataItem as ItemParameterDisp;

                var paramerEditVal = column.Tag as List<ItemParameterEditValue>;
                // Without an edit list or a row item, the base editor is returned enabled.
                if (paramerEditVal == null || rowDat == null)
                {
                    return base.CreateCellEditor(grid, cellType, rng);
                }
                // Unlike CreateCellContent, Unit is not part of this match. When entries differ
                // only in Unit, the first one in the list is used for editing.
                var nvElm = paramerEditVal.Find(x => x.ParameterId == rowDat.ParameterId
                                            && x.BaseEditType == rowDat.BaseEditType
                                            && x.ClassFlg == rowDat.ClassFlg
                                            && x.ClassPos == rowDat.ClassPos);

                if (nvElm == null)
                {
                    var f = base.CreateCellEditor(grid, cellType, rng);
                    f.IsEnabled = false;
                    return f;
                }

                //レディーオンリー判定を追加
                if (ParameterCommon.IsReadOnlyParameterItem(nvElm))
                {
                    var f = base.CreateCellEditor(grid, cellType, rng);
                    f.IsEnabled = false;
                    return f;
                }

                // Entries flagged as imported data cannot be edited.
                if(nvElm.IsImportData)
                {
                    var f = base.CreateCellEditor(grid, cellType, rng);
                    f.IsEnabled = false;
                    return f;
                }

                // Custom editors apply only to entries with ClassNo 0. Any other entry, or a type
                // matched by none of the checks below, reaches the enabled base editor at the end.
                if (paramerEditVal != null && rowDat != null && nvElm.ClassNo == 0)
                {
                    //数値の場合（ＴｅｘｔＢｏｘ表示）
                    if (!nvElm.ClassFlg && ParameterCommon.CHECK_NumberType(nvElm.EditType))
                    {
                        // Non-class number items get a numeric text editor built from the edit
                        // entry. Class-flagged number items fall through to the Decimal check.
                        if (nvElm != null)
                        {
                            //制御軸番号を数値で置き換え
                            return new ParaGridAxisNumberEditCells(nvElm, RefUnitSelectedFlg);
                        }
                        else
                        {
                            var f = base.CreateCellEditor(grid, cellType, rng);
                            f.IsEnabled = false;
                            return f;
                        }
                    }

                    //Lフラグがありコンボボックスの場合
                    if (nvElm.ClassFlg)
                    {
                        //Lフラグがありコンボボックスの場合（リストボックスで表示）
                        if (ParameterCommon.CHECK_NibbleType(nvElm.EditType) || ParameterCommon.CHECK_NibbleExType(nvElm.EditType) || ParameterCommon.CHECK_BitType(nvElm.EditType))
                        {
                            //制御軸番号を数値で置き換え
                            if (nvElm != null)
                            {
                                // Class-flagged nibble, extended nibble and bit items get a list
                                // editor that also carries the entry in Tag.
                                return new ParaGridAxisNibbleEditCells(nvElm, RefUnitSelectedFlg) { Tag = nvElm };
                            }
                            else
                            {
                                var f = base.CreateCellEditor(grid, cellType, rng);
                                f.IsEnabled = false;
                                return f;
                            }
                        }
                    }


                    //Decimalの場合（ＴｅｘｔＢｏｘ表示）
                    if (ParameterCommon.CHECK_DeckType(nvElm.EditType))
                    {
                        if (nvElm != null)
                        {
                            // The base editor is kept as the host; its Border receives the
                            // drop-down, so the grid still gets the base element back.
                            var f = base.CreateCellEditor(grid, cellType, rng);
                            // The model's per-component info gives the axis index, and the row
                            // then gives its current text for that axis. With no text, the editor
                            // is returned disabled.
                            short idx = _observableParameterModel.DictAxisInfo[nvElm.CompornentId].AxisIndex;
                            string str = rowDat.GetAxisValue(idx);

                            if (str == null)
                            {
                                f.IsEnabled = false;
                                return f;
                            }
                            // The " H" suffix is dropped and the text is split on the full-width
                            // colon, leaving the code part. For example, "1F H：name" gives "1F".
                            string[] vals = str.Replace(" H", string.Empty).Split(('：'));
                            string val = vals[0];

                            // デック型の区分項目を探すため、区分名称の配列を作成する
                            int selectedIndex = -1;  // 一致する区分名称がなかった場合は-1とする
                            // Two hex digits per byte of Size. For example, Size 2 gives format
                            // "x4", so key 31 becomes "001F".
                            string decSizeFormat = (nvElm.Size * 2).ToString();
                            List<string> ClassDecContents = new List<string>();
                            foreach (KeyValuePair<uint, string> dec in nvElm.ClassDecContent)
                            {
                                string contents = string.Empty;
                                string appendStr = string.Empty;
                                // DispType 1 shows the key as signed decimal and DispType 2 as
                                // unsigned decimal. Any other value shows upper-case hex followed
                                // by " H". With Size 2 the key is truncated to 16 bits first, so
                                // 65535 shows as "-1" under DispType 1.
                                switch (nvElm.DispType)
                                {
                                    case 1:
                                        if (nvElm.Size == 2)
                                        {
                                            contents = ((short)dec.Key).ToString().ToUpper();
                                        }
                                        else
                                        {
                                            contents = ((int)dec.Key).ToString().ToUpper();
                                        }
                                        break;
                                    case 2:
                                        if (nvElm.Size == 2)
                                        {
                                            contents = ((ushort)dec.Key).ToString().ToUpper();
                                        }
                                        else
                                        {
                                            contents = dec.Key.ToString().ToUpper();
                                        }
                                        break;
                                    default:
                                        //10進数１アイテム単位で16進数の桁数を組み立て（２or４or８）
                                        contents = dec.Key.ToString("x" + decSizeFormat).ToUpper();
                                        appendStr = " H";
                                        break;
                                }
                                // Each entry is built in the same "code + suffix + ：name" form as
                                // the cell text, so the stripped value can be compared against the
                                // code alone.
                                ClassDecContents.Add(contents + appendStr + "：" + dec.Value);
                                // The comparison is exact and case-sensitive against the
                                // upper-cased code. If several entries match, the last one wins;
                                // with no match the index stays -1, so nothing is selected.
                                if (val.Equals(contents))
                                {
                                    selectedIndex = ClassDecContents.Count - 1;
                                }
                            }

                            ParaGridAxisDecEditCells aPki2 = new ParaGridAxisDecEditCells(ClassDecContents, nvElm, RefUnitSelectedFlg);
                            aPki2.SelectedIndex = selectedIndex;
                            // The base editor must be a Border here, because it is cast directly
                            // to host the list.
                            var panel = (Border)f;
                            panel.Child = aPki2;
                            return f;
                        }
                        else
                        {
                            var f = base.CreateCellEditor(grid, cellType, rng);
                            f.IsEnabled = false;
                            return f;
                        }

                    }
                }
            }
            // Non-Axis columns, and Axis entries not handled above, use the base editor unchanged.
            return base.CreateCellEditor(grid, cellType, rng);
        }

        /// <summary>
        /// オリジナルとしてメモリーを解放するために継承
        /// BorderのChild開放処理追加
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cellType"></param>
        /// <param name="cell"></param>
        public override void DisposeCell(C1FlexGrid grid, CellType cellType, FrameworkElement cell)
        {
            // Only Border cells can appear in _RowBorderList, so other element types skip the
            // lookup and go straight to the base disposal.
            var border = cell as Border;
            if (border != null)
            {
                CellRange oldKeyRange = new CellRange();
                bool oldKeyFlg = false;
                // The dictionary is keyed by range, so the disposed border is found by a linear
                // scan over the values. Removing it keeps the selection repaint from touching
                // cells the grid has released.
                foreach (var key in _RowBorderList)
                {
                    if (key.Value.Equals(border))
                    {
                        oldKeyRange = key.Key;
                        oldKeyFlg = true;
                        break;
                    }
                }

                if (oldKeyFlg)
                {
                    _RowBorderList.Remove(oldKeyRange);
                }

                //Childのクリア
                border.Child = null;
            }

            // The child is cleared before base disposal so the border no longer holds its content.
            base.DisposeCell(grid, cellType, cell);

        }
    }
}
