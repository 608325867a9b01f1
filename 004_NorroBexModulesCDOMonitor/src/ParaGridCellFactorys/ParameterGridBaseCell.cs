/*
 * Builds the visuals of a FlexGrid of parameter rows. Column headers whose binding path contains
 * "Axis" or "Controller" get custom header controls bound to the matching ItemParameterHeader.
 * Body cells in those columns get a typed value control chosen from the ItemParameterEditValue
 * list kept in the column's Tag. Borders of all other body cells are remembered in a
 * range-to-border map, repainted with selection and class backgrounds whenever an Axis or
 * Controller cell is built, and dropped when the grid disposes them. Callers must set the public
 * model, header list, flags and context menu before rendering, and the grid's own cell editor is
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Practices.Unity;
using C1.WPF.FlexGrid;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Interface;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// One instance holds the border map for one grid. The flag properties are read while cells are
    /// built or repainted, so a changed flag shows only after the grid recreates or recolors the
    /// affected cells.
    /// </summary>
    class ParameterGridBaseCell : CellFactory
    {
        #region Member

        /// <summary>
        /// Maps a column binding path to a component id, and a component id to an axis column name.
        /// It is used without a null check in the Axis and Controller paths, so it must be assigned
        /// before those columns render.
        /// </summary>
        public IObservableCDOMonitorModel _observableParameterModel;

        /// <summary>
        /// Header items are matched to columns through CompornentId. If this is null, header
        /// controls are still placed but get no tooltip or bindings.
        /// </summary>
        public ObservableCollection<ItemParameterHeader> _HeaderData;

        /// <summary>
        /// When true, rows with ClassNo 0 or DecDataId above 0 get dark gray remembered borders
        /// outside the normal-background column. Copy check boxes of rows with ClassNo above 0 are
        /// then indented by 16.
        /// </summary>
        public bool ClassSelectedFlg { get; set; }

        /// <summary>
        /// Passed to nibble and dec cells, and decides whether ServoVal text of rows with ClassNo
        /// above 0 is left-aligned (true) or right-aligned.
        /// </summary>
        public bool ChoiceSelectedFlg { get; set; }

        /// <summary>
        /// Passed into the constructor of every typed value cell control built below.
        /// </summary>
        public bool RefUnitSelectedFlg { get; set; }

        /// <summary>
        /// Passed to nibble and dec cells together with ChoiceSelectedFlg.
        /// </summary>
        public string SelectNoDataStr { get; set; }

        /// <summary>
        /// Shared menu given to value cells. Read-only cells have it removed after creation.
        /// </summary>
        public ContextMenu _CellContextMenu { get; set; }

        /// <summary>
        /// When true, the DispUserConstant header and its body cells are rebuilt with copy check
        /// boxes.
        /// </summary>
        public bool CopyCheckBoxDispFlg { get; set; }

        /// <summary>
        /// Supplies AppExecMode, which decides whether the axis-name and controller-value header
        /// rows get custom controls. It is also handed to each servo name header.
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// Binding source for the three-state header copy check box. It must be set before the
        /// DispUserConstant header renders with CopyCheckBoxDispFlg on.
        /// </summary>
        public ICDOMonitorEditGridViewModel _parameterEditGridVM;

        private readonly IUnityContainer _container;

        private readonly IResourceService _resourceService;

        /// <summary>
        /// Holds borders of body cells outside the Axis and Controller columns, keyed by cell
        /// range. CreateCellContent fills it, every Axis or Controller cell build recolors it, and
        /// DisposeCell removes recycled borders.
        /// </summary>
        private Dictionary<CellRange, Border> _RowBorderList = new Dictionary<CellRange, Border>();

        #endregion

        #region Constractor

        /// <summary>
        /// Both services are resolved here, so they must be registered in the container before the
        /// factory is created. The header collection is kept by reference, so later edits to it are
        /// seen by headers built afterwards.
        /// </summary>
        public ParameterGridBaseCell(ObservableCollection<ItemParameterHeader> hederItem, IUnityContainer container)
        {
            _HeaderData = hederItem;
            _container = container;

            _interprocComService = _container.Resolve<IInterprocessComService>();
            _resourceService = _container.Resolve<IResourceService>();
        }

        #endregion

        #region Override

        /// <summary>
        /// Lets the base build the default header TextBlock, then replaces or adjusts it depending
        /// on the column's binding path and the header row index. The replacement controls are
        /// bound to the header item whose component id matches the column.
        /// </summary>
        public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // データが存在していない時はスルー
            if (grid.Rows.Count <= 0)
            {
                return;
            }

            var row = grid.Rows[rng.Row];
            var col = grid.Columns[rng.Column];
            var pi = col.PropertyInfo;
            // Every column reaching this point needs a Binding, because its path string selects
            // all the branches below.
            string bindPath = col.Binding.Path.Path;

            // ラベルを作成
            base.CreateColumnHeaderContent(grid, bdr, rng);

            // Locates the column header row tagged "compRow". The cast assumes that any non-null
            // header row Tag is a string.
            var compHeadRow = grid.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("compRow"));

            // サーボNO/コンポーネント名ヘッダー設定
            if ((bindPath.IndexOf("Axis") > -1) || (bindPath.IndexOf("Controller") > -1))
            {
                // Row 0 of an Axis or Controller column always becomes the servo name header.
                // Returning here keeps the later row checks from also acting on row 0.
                if (rng.Row == 0)
                {
                    ParaGridServoNameHeaderCells label = new ParaGridServoNameHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground, _interprocComService);
                    // If the base content is not a TextBlock, the new label is still placed, but
                    // it has no text, tooltip or bindings.
                    if (bdr.Child is TextBlock tb)
                    {
                        label.ServoNmText = tb.Text;
                        label.Margin = new Thickness(0d);

                        if (_HeaderData != null)
                        {
                            foreach (ItemParameterHeader item in _HeaderData)
                            {
                                uint cmpid = 0;
                                // The lookup depends only on bindPath. If it fails, it fails for
                                // the first item and the loop ends with nothing bound. On success,
                                // every header item with that id is bound, and the last one wins.
                                if (!_observableParameterModel.GetAxisCompornentId(bindPath, out cmpid))
                                {
                                    break;
                                }
                                if (item.CompornentId == cmpid)
                                {
                                    label.Tag = bdr;

                                    label.Value = item.OnFlg;
                                    label.ToolTip = item.ServoNm;
                                    // These three bindings keep the header control in step with
                                    // the item's OnFlg, ProjectSaveFlg and SelectFlg as they
                                    // change.
                                    Binding myBinding = new Binding("OnFlg");
                                    myBinding.Source = item;
                                    label.SetBinding(ParaGridServoNameHeaderCells.ValueProperty, myBinding);

                                    Binding myBinding1 = new Binding("ProjectSaveFlg");
                                    myBinding1.Source = item;
                                    label.SetBinding(ParaGridServoNameHeaderCells.ProjectSaveProperty, myBinding1);

                                    Binding myBinding2 = new Binding("SelectFlg");
                                    myBinding2.Source = item;
                                    label.SetBinding(ParaGridServoNameHeaderCells.SelectingProperty, myBinding2);
                                }
                            }
                        }

                        bdr.Child = null;
                        // Zero padding lets the replacement control fill the whole header cell.
                        bdr.Padding = new Thickness(0d);
                    }
                    bdr.Child = label;
                    return;
                }

                // The comparison row applies to Axis columns only. Controller columns skip it and
                // go on to the ProjectAx checks.
                if (bindPath.IndexOf("Axis") > -1 && (null != compHeadRow) && (rng.Row == compHeadRow.Index))
                {
                    uint bindCmpId = 0;
                    if (bdr.Child is TextBlock tb1 && _observableParameterModel.GetAxisCompornentId(bindPath, out bindCmpId)
                        && _HeaderData != null)
                    {
                        // -1 means no header item matched. 0 shows the master text left-aligned; 1
                        // shows the target text with a check box. Any other value leaves the base
                        // header as built.
                        int diffAxisID = -1;
                        // For example, with bindCmpId 3 and a header item having CompornentId 3
                        // and IsDiffOtherAxisTarget 1, this column's comparison header gets the
                        // target check box.
                        var ChooseHeaderItem = _HeaderData.FirstOrDefault(x => x.CompornentId == bindCmpId);
                        if (null != ChooseHeaderItem)
                        {
                            diffAxisID = ChooseHeaderItem.IsDiffOtherAxisTarget;
                        }

                        if (diffAxisID != -1)
                        {
                            string targText = string.Empty;
                            if (diffAxisID == 0)
                            {
                                targText = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "GRID_HEADER_COMP_MASTER");
                                tb1.Text = targText;
                                tb1.HorizontalAlignment = HorizontalAlignment.Left;
                            }
                            else if (diffAxisID == 1)
                            {
                                targText = _resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources", "GRID_HEADER_COMP_TARGET");

                                // The TextBlock is detached first because a WPF element can have
                                // only one parent, and tb1 is moved into the stack panel below.
                                bdr.Child = null;
                                StackPanel m_stackPnl = new StackPanel();
                                
                                m_stackPnl.Orientation = Orientation.Horizontal;
                                m_stackPnl.HorizontalAlignment = HorizontalAlignment.Left;
                                
                                tb1.Text = targText;
                                tb1.VerticalAlignment = VerticalAlignment.Center;

                                CheckBox param = new CheckBox();
                                param.IsThreeState = false;
                                param.VerticalAlignment = VerticalAlignment.Center;
                                param.Margin = new Thickness(0.0, 0.0, 3.0, 0.0);

                                // TwoWay with PropertyChanged writes each click straight to the
                                // matching item's IsTargetChecked, and later changes to that
                                // property update the box.
                                Binding myBinding = new Binding("IsTargetChecked");
                                myBinding.Source = ChooseHeaderItem;
                                myBinding.Mode = BindingMode.TwoWay;
                                myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                                param.SetBinding(ToggleButton.IsCheckedProperty, myBinding);

                                m_stackPnl.Children.Add(param);
                                m_stackPnl.Children.Add(tb1);

                                bdr.Child = m_stackPnl;
                            }
                        }
                    }
                }

                // 軸・コンポーネント名 ヘッダー設定
                C1.WPF.FlexGrid.Row ctrlValRow = grid.ColumnHeaders.Rows.FirstOrDefault(x => x.Tag != null && ((string)x.Tag).Equals("ctrlRow"));

                // The axis-name and controller-value header controls are built only in ProjectAx
                // mode, and only when a header row tagged "ctrlRow" exists.
                if ((_interprocComService.AppExecMode == AppExecMode.ProjectAx)
                    && (ctrlValRow != null))
                {
                    // Header row 1 becomes the axis name header. Its tooltip is the matched item's
                    // AxisNm, and its selection state follows SelectCompornentFlg.
                    if (rng.Row == 1)
                    {
                        ParaGridAxisNameHeaderCells label = new ParaGridAxisNameHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground);
                        if (bdr.Child is TextBlock tb)
                        {
                            label.AxisNmText = tb.Text;
                            label.Margin = new Thickness(0d);

                            if (_HeaderData != null)
                            {
                                foreach (ItemParameterHeader item in _HeaderData)
                                {
                                    uint cmpid = 0;
                                    // As in the servo header, a failed id lookup ends the loop
                                    // before any binding is made.
                                    if (!_observableParameterModel.GetAxisCompornentId(bindPath, out cmpid))
                                    {
                                        break;
                                    }
                                    if (item.CompornentId == cmpid)
                                    {
                                        label.ToolTip = item.AxisNm;

                                        Binding myBinding1 = new Binding("SelectCompornentFlg");
                                        myBinding1.Source = item;
                                        label.SetBinding(ParaGridAxisNameHeaderCells.SelectingProperty, myBinding1);
                                    }
                                }
                            }

                            bdr.Child = null;
                            bdr.Padding = new Thickness(0d);
                        }
                        bdr.Child = label;
                        return;
                    }

                    // The header row tagged "ctrlRow" gets the controller value header, whose
                    // selection also follows the matched item's SelectCompornentFlg.
                    if ((ctrlValRow != null) && (rng.Row == ctrlValRow.Index))
                    {
                        ParaGridControllerValHeaderCells label = new ParaGridControllerValHeaderCells(grid.ColumnHeaderSelectedBackground, grid.ColumnHeaderBackground);
                        if (bdr.Child is TextBlock tb)
                        {
                            label.NmText = tb.Text;
                            label.Margin = new Thickness(0d);

                            label.Tag = bdr;

                            if (_HeaderData != null)
                            {
                                foreach (ItemParameterHeader item in _HeaderData)
                                {
                                    uint cmpid = 0;
                                    if (!_observableParameterModel.GetAxisCompornentId(bindPath, out cmpid))
                                    {
                                        break;
                                    }
                                    if (item.CompornentId == cmpid)
                                    {
                                        Binding myBinding1 = new Binding("SelectCompornentFlg");
                                        myBinding1.Source = item;
                                        label.SetBinding(ParaGridControllerValHeaderCells.SelectingProperty, myBinding1);
                                    }
                                }
                            }

                            bdr.Child = null;
                            bdr.Padding = new Thickness(0d);
                        }
                        bdr.Child = label;
                        return;
                    }
                }
            }
            else if(bindPath.Equals("DispUserConstant") && CopyCheckBoxDispFlg){
                if (bdr.Child is TextBlock tb)
                {
                    // The border must release the TextBlock before it can become the check box
                    // content, so the header caption is kept inside the box.
                    bdr.Child = null;
                    CheckBox parentCopyCheckBx = new CheckBox();
                    parentCopyCheckBx.Content = tb;

                    parentCopyCheckBx.IsThreeState = true;
                    parentCopyCheckBx.VerticalContentAlignment = VerticalAlignment.Center;
                    parentCopyCheckBx.VerticalAlignment = VerticalAlignment.Center;


                    // Two-way binding to CopyHeadIsChecked on the edit grid view model. Its three
                    // states let the header reflect or set the copy state of every row.
                    Binding myBinding = new Binding("CopyHeadIsChecked");
                    myBinding.Source = _parameterEditGridVM;
                    myBinding.Mode = BindingMode.TwoWay;
                    myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    parentCopyCheckBx.SetBinding(ToggleButton.IsCheckedProperty, myBinding);

                    bdr.Child = parentCopyCheckBx;
                }
            }
        }

        /// <summary>
        /// Lets the base build default content, then branches on the binding path. Axis columns get
        /// typed value controls, and Controller columns get controller cells compared against their
        /// axis column. All other columns are adjusted and remembered for background repainting.
        /// </summary>
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // データが存在していない時はスルー
            if (grid.Rows.Count <= 0)
            {
                return;
            }

            var row = grid.Rows[rng.Row];
            var col = grid.Columns[rng.Column];

            PropertyInfo pi = col.PropertyInfo;
            string bindPath = col.Binding.Path.Path;
            // This is null when the row's data item is not an ItemParameterDisp. The typed
            // controls are then skipped and the base content stays.
            var rowDat = row.DataItem as ItemParameterDisp;

            // ラベルを作成
            base.CreateCellContent(grid, bdr, rng);

            if (bindPath.IndexOf("Axis") > -1)
            {
                // Binds the value control to the row property named like the column's property, so
                // each Axis column shows its own value of the same row.
                Binding myBinding = new Binding(pi.Name);
                object cellTag = col.Tag;

                // The column Tag is cast to a List<ItemParameterEditValue>, so any non-null Tag on
                // an Axis column must be that type.
                if ((cellTag != null) && (rowDat != null))
                {
                    // An edit value belongs to this row only when all five key fields match. If
                    // several match, the first one in the list is used.
                    ItemParameterEditValue keyEditVal = ((List<ItemParameterEditValue>)cellTag).Find(x => x.ParameterId == rowDat.ParameterId && x.BaseEditType == rowDat.BaseEditType && x.ClassFlg == rowDat.ClassFlg && x.ClassPos == rowDat.ClassPos && x.Unit == rowDat.Unit);
                    if (keyEditVal != null)
                    {
                        // Nibble
                        if (keyEditVal.ClassFlg == false && keyEditVal.ClassNo > 0)
                        {
                            // Chosen by ClassFlg false and ClassNo above 0 alone, before EditType
                            // is checked. Such a row gets a nibble cell even when its EditType is
                            // a Dec type.
                            ParaGridNibbleCells label = new ParaGridNibbleCells(ChoiceSelectedFlg, SelectNoDataStr, RefUnitSelectedFlg);
                            label.ContextMenu = _CellContextMenu;
                            label.Tag = keyEditVal;

                            bdr.Child = label;
                            bdr.Padding = new Thickness(0d);

                            myBinding.Source = rowDat;
                            label.SetBinding(ParaGridNibbleCells.ValueProperty, myBinding);
                            label.SetForeground(col.Foreground);

                            // The grid must contain a column named "ServoVal". While it is
                            // visible, the cell marks the row-level CompValFlg; otherwise it marks
                            // this column's own DiffFlg.
                            if (grid.Columns["ServoVal"].Visible == true)
                            {
                                label.SetCompareDiff(rowDat.CompValFlg);
                            }
                            else
                            {
                                label.SetCompareDiff(keyEditVal.DiffFlg);
                            }
                            // The auto-reflection background is set before the read-only check.
                            // For a read-only cell, SetReadOnlyBack therefore runs last, and its
                            // context menu is removed.
                            if (keyEditVal.AutoReflectionFlg)
                            {
                                label.SetAutoReflectionBack();
                            }

                            if (CDOMonitorCommon.CHECK_ReadOnlyType(keyEditVal.EditType))
                            {
                                label.SetReadOnlyBack();
                                label.ContextMenu = null;
                            }
                        }
                        // Dec
                        else if (CDOMonitorCommon.CHECK_DeckType(keyEditVal.EditType))
                        {
                            // Dec cells also receive the edit value's DispType, which the nibble
                            // and axis cells do not take.
                            ParaGridDecCells label = new ParaGridDecCells(ChoiceSelectedFlg, SelectNoDataStr, RefUnitSelectedFlg, keyEditVal.DispType);
                            label.ContextMenu = _CellContextMenu;
                            label.Tag = keyEditVal;

                            bdr.Child = label;
                            bdr.Padding = new Thickness(0d);

                            myBinding.Source = rowDat;
                            label.SetBinding(ParaGridDecCells.ValueProperty, myBinding);
                            label.SetForeground(col.Foreground);

                            if (grid.Columns["ServoVal"].Visible == true)
                            {
                                label.SetCompareDiff(rowDat.CompValFlg);
                            }
                            else
                            {
                                label.SetCompareDiff(keyEditVal.DiffFlg);
                            }
                            if (keyEditVal.AutoReflectionFlg)
                            {
                                label.SetAutoReflectionBack();
                            }

                            if (CDOMonitorCommon.CHECK_ReadOnlyType(keyEditVal.EditType))
                            {
                                label.SetReadOnlyBack();
                                label.ContextMenu = null;
                            }
                        }
                        else if (CDOMonitorCommon.CHECK_NibbleType(keyEditVal.EditType) || CDOMonitorCommon.CHECK_NibbleExType(keyEditVal.EditType) || CDOMonitorCommon.CHECK_BitType(keyEditVal.EditType) || CDOMonitorCommon.CHECK_ByteType(keyEditVal.EditType) || CDOMonitorCommon.CHECK_NumberType(keyEditVal.EditType))
                        {
                            // An EditType matched by none of the Dec or listed checks falls
                            // through every branch, leaving the base content in the cell.
                            ParaGridAxisCells label = new ParaGridAxisCells(RefUnitSelectedFlg);

                            // The Tag is set only when ClassNo is 0. For example, ClassFlg true
                            // with ClassNo 2 gives an axis cell with no edit value in its Tag.
                            if(keyEditVal.ClassFlg == true && keyEditVal.ClassNo == 0)
                            {
                                label.Tag = keyEditVal;
                            }
                            else if(keyEditVal.ClassFlg == false && keyEditVal.ClassNo == 0)
                            {
                                label.Tag = keyEditVal;
                            }


                            label.ContextMenu = _CellContextMenu;

                            bdr.Child = label;
                            bdr.Padding = new Thickness(0d);

                            myBinding.Source = rowDat;
                            label.SetBinding(ParaGridAxisCells.ValueProperty, myBinding);
                            label.SetForeground(col.Foreground);

                            if (grid.Columns["ServoVal"].Visible == true)
                            {
                                label.SetCompareDiff(rowDat.CompValFlg);
                            }
                            else
                            {
                                label.SetCompareDiff(keyEditVal.DiffFlg);
                            }
                            if (keyEditVal.AutoReflectionFlg)
                            {
                                label.SetAutoReflectionBack();
                            }

                            if (CDOMonitorCommon.CHECK_ReadOnlyType(keyEditVal.EditType))
                            {
                                label.SetReadOnlyBack();
                                label.ContextMenu = null;
                            }
                        }
                    }
                    else
                    {
                        // Without a matching edit value, the cell gets an untagged axis control.
                        // It shows a compare mark only while ServoVal is visible, with no DiffFlg
                        // fallback.
                        ParaGridAxisCells label = new ParaGridAxisCells(RefUnitSelectedFlg);
                        label.ContextMenu = _CellContextMenu;

                        bdr.Child = label;
                        bdr.Padding = new Thickness(0d);

                        myBinding.Source = rowDat;
                        label.SetBinding(ParaGridAxisCells.ValueProperty, myBinding);
                        label.SetForeground(col.Foreground);

                        if (grid.Columns["ServoVal"].Visible == true)
                        {
                            label.SetCompareDiff(rowDat.CompValFlg);
                        }
                    }
                }

                // Each Axis cell build repaints every remembered border of the other columns, so
                // their backgrounds follow the current selection and class flags.
                if (_RowBorderList.Count > 0)
                {
                    foreach (CellRange kv in _RowBorderList.Keys)
                    {
                        // Entries whose row index is no longer below the grid's row count are left
                        // untouched.
                        if (grid.Rows.Count > kv.Row)
                        {
                            // Every remembered cell of the selected row takes the header-selected
                            // brush, overriding the class colors below.
                            if (kv.Row == grid.Selection.Row)
                            {
                                _RowBorderList[kv].Background = grid.ColumnHeaderSelectedBackground;
                            }
                            else
                            {
                                var setDat = grid.Rows[kv.Row].DataItem as ItemParameterDisp;

                                // For example, a row with ClassFlg true and DecDataId 0 keeps the
                                // column 0 background only at column 5, and its other remembered
                                // cells turn dark gray.
                                if (setDat.ClassFlg == true && setDat.DecDataId == 0)
                                {
                                    if (kv.Column == 5)
                                    {
                                        _RowBorderList[kv].Background = grid.Columns[0].Background;
                                    }
                                    else
                                    {
                                        _RowBorderList[kv].Background = Brushes.DarkGray;
                                    }
                                }
                                else
                                {
                                    if (ClassSelectedFlg == true)
                                    {
                                        if (setDat.ClassNo == 0 || setDat.DecDataId > 0)
                                        {
                                            if (kv.Column != 5)
                                            {
                                                _RowBorderList[kv].Background = Brushes.DarkGray;
                                            }
                                            else
                                            {
                                                _RowBorderList[kv].Background = grid.Columns[0].Background;
                                            }
                                        }
                                        else
                                        {
                                            _RowBorderList[kv].Background = grid.Columns[0].Background;
                                        }
                                    }
                                    else
                                    {
                                        _RowBorderList[kv].Background = grid.Columns[0].Background;
                                    }
                                }
                            }

                            // edit flg
                            if (kv.Column == 1)
                            {
                                var setDat = grid.Rows[kv.Row].DataItem as ItemParameterDisp;

                                // Rows whose BaseEditType lies from 200 to 299 get a key image in
                                // column 1. For example, 250 gets it and 300 does not. The image
                                // replaces whatever that border held.
                                if ((setDat != null) && (setDat.BaseEditType >= 200)
                                     && (setDat.BaseEditType < 300))
                                {
                                    var target = _RowBorderList[kv];

                                    if (target != null)
                                    {
                                        // create image
                                        Image img = new Image();

                                        img.Margin = new Thickness(5);
                                        ImageSourceConverter c = new ImageSourceConverter();
                                        // A pack URI resolves Key.png from the Images folder of
                                        // the module assembly. It is built on every repaint, so
                                        // each pass makes a new Image.
                                        string str = string.Format("pack://application:,,,/NorroBex.Modules.CDOMonitor;component/Images/{0}"
                                                , "Key.png");

                                        img.Source = (ImageSource)c.ConvertFromString(str);
                                        target.Child = img;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (bindPath.IndexOf("Controller") > -1)
            {
                // Controller cells show the row's controller value next to the edit value of the
                // axis column that shares their component id.
                Binding myBinding = new Binding(pi.Name);
                object cellTag = col.Tag;

                List<ItemParameterEditValue> colTag = null;
                uint axCompId = 0;
                // Maps this column's component id to an axis binding name, then takes the edit
                // value list from the column of that name. If that column is missing, colTag stays
                // null and no controller control is created.
                if (_observableParameterModel.GetAxisCompornentId(bindPath, out axCompId))
                {
                    string axisNm = _observableParameterModel.GetAxisBindingName(axCompId);
                    if (grid.Columns.Contains(axisNm))
                    {
                        colTag = grid.Columns[axisNm].Tag as List<ItemParameterEditValue>;
                    }
                }

                if ((colTag != null) && (rowDat != null))
                {
                    ItemParameterEditValue axisVal = colTag.Find(x => x.ParameterId == rowDat.ParameterId && x.BaseEditType == rowDat.BaseEditType && x.ClassFlg == rowDat.ClassFlg && x.ClassPos == rowDat.ClassPos && x.Unit == rowDat.Unit);
                    // The controller column's own Tag is also cast to the edit value list. A
                    // missing match leaves keyEditVal null, and the label then has no Tag.
                    ItemParameterEditValue keyEditVal = ((List<ItemParameterEditValue>)cellTag).Find(x => x.ParameterId == rowDat.ParameterId && x.BaseEditType == rowDat.BaseEditType && x.ClassFlg == rowDat.ClassFlg && x.ClassPos == rowDat.ClassPos && x.Unit == rowDat.Unit);
                    ParaGridControllerCells label = new ParaGridControllerCells(RefUnitSelectedFlg);
                    if (keyEditVal != null)
                    {
                        label.Tag = keyEditVal;
                    }
                    label.AxisValue = axisVal;


                    bdr.Child = label;
                    bdr.Padding = new Thickness(0d);

                    myBinding.Source = rowDat;
                    label.SetBinding(ParaGridControllerCells.ValueProperty, myBinding);

                    // The equal and diff-color flags come from the controller's edit value, so the
                    // cell recolors when those flags change.
                    Binding myBinding1 = new Binding("CtrlValCompEqualFlg");
                    myBinding1.Source = keyEditVal;
                    label.SetBinding(ParaGridControllerCells.CompEqualValueProperty, myBinding1);

                    Binding myBinding2 = new Binding("CtrlValCompDiffColorFlg");
                    myBinding2.Source = keyEditVal;
                    label.SetBinding(ParaGridControllerCells.CompDiffColorProperty, myBinding2);
                }

                // Uses the same repaint rules as the Axis branch, except that column 4 keeps the
                // normal background instead of column 5. There is no key image step here.
                if (_RowBorderList.Count > 0)
                {
                    foreach (CellRange kv in _RowBorderList.Keys)
                    {
                        if (grid.Rows.Count > kv.Row)
                        {
                            if (kv.Row == grid.Selection.Row)
                            {
                                _RowBorderList[kv].Background = grid.ColumnHeaderSelectedBackground;
                            }
                            else
                            {
                                var setDat = grid.Rows[kv.Row].DataItem as ItemParameterDisp;

                                if (setDat.ClassFlg == true && setDat.DecDataId == 0)
                                {
                                    if (kv.Column == 4)
                                    {
                                        _RowBorderList[kv].Background = grid.Columns[0].Background;
                                    }
                                    else
                                    {
                                        _RowBorderList[kv].Background = Brushes.DarkGray;
                                    }
                                }
                                else
                                {
                                    if (ClassSelectedFlg == true)
                                    {
                                        if (setDat.ClassNo == 0 || setDat.DecDataId > 0)
                                        {
                                            if (kv.Column != 4)
                                            {
                                                _RowBorderList[kv].Background = Brushes.DarkGray;
                                            }
                                            else
                                            {
                                                _RowBorderList[kv].Background = grid.Columns[0].Background;
                                            }
                                        }
                                        else
                                        {
                                            _RowBorderList[kv].Background = grid.Columns[0].Background;
                                        }
                                    }
                                    else
                                    {
                                        _RowBorderList[kv].Background = grid.Columns[0].Background;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (bindPath.Equals("ServoVal"))
                {
                    // Class child rows in ServoVal are left-aligned in choice mode and right-aligned
                    // otherwise.
                    if ((bdr.Child is TextBlock tb) && (rowDat != null) && (rowDat.ClassNo > 0))
                    {
                        if (ChoiceSelectedFlg == true)
                        {
                            tb.HorizontalAlignment = HorizontalAlignment.Left;
                        }
                        else
                        {
                            tb.HorizontalAlignment = HorizontalAlignment.Right;
                        }
                    }
                }

                // Replaces the DispUserConstant cell with a copy check box followed by the
                // constant text, for rows of the expected type.
                if (bindPath.Equals("DispUserConstant") && CopyCheckBoxDispFlg && rowDat != null)
                {
                    
                    StackPanel content = new StackPanel();
                    content.Orientation = Orientation.Horizontal;

                    TextBlock conBx = new TextBlock();
                    conBx.Text = rowDat.DispUserConstant;
                    conBx.VerticalAlignment = VerticalAlignment.Center;
                    conBx.Margin = new Thickness(2, 0.5, 0, 0);

                    TextTrimToolTip.SetAutoTooltip(conBx, true);

                    CheckBox rowCopyCheckBx = new CheckBox();
                    rowCopyCheckBx.VerticalAlignment = VerticalAlignment.Center;
                    Binding myBinding = null;

                    //親用
                    if (rowDat.ClassFlg == true && rowDat.ClassNo == 0)
                    {
                        // A parent row (ClassFlg true, ClassNo 0) gets a three-state box bound to
                        // IsCopyParentTarget, so it can show a partial selection.
                        rowCopyCheckBx.IsThreeState = true;
                        myBinding = new Binding("IsCopyParentTarget");
                        myBinding.Source = rowDat;
                        myBinding.Mode = BindingMode.TwoWay;
                        myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        rowCopyCheckBx.SetBinding(ToggleButton.IsCheckedProperty, myBinding);
                    }
                    else
                    {
                        // Any other row gets a plain two-state box bound to IsCopyTarget.
                        rowCopyCheckBx.IsThreeState = false;
                        myBinding = new Binding("IsCopyTarget");
                        myBinding.Source = rowDat;
                        myBinding.Mode = BindingMode.TwoWay;
                        myBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        rowCopyCheckBx.SetBinding(ToggleButton.IsCheckedProperty, myBinding);
                    }

                    rowCopyCheckBx.VerticalContentAlignment = VerticalAlignment.Center;
                    rowCopyCheckBx.VerticalAlignment = VerticalAlignment.Center;
                    // With class display on, rows with ClassNo above 0 are indented 16 to sit
                    // under their parent.
                    if (rowDat.ClassNo > 0 && ClassSelectedFlg == true)
                    {
                        rowCopyCheckBx.Margin = new Thickness(16, 0, 0, 0);
                    }

                    // Whether the box can be clicked follows the row's IsCopyCheckBxEnabled
                    // property.
                    Binding enableBinding = new Binding("IsCopyCheckBxEnabled");
                    enableBinding.Source = rowDat;

                    rowCopyCheckBx.SetBinding(CheckBox.IsEnabledProperty, enableBinding);

                    content.Children.Add(rowCopyCheckBx);
                    content.Children.Add(conBx);

                    bdr.Child = content;
                }

                // Each body cell of the remaining columns is remembered. Recreating the same range
                // replaces the old border, so the map holds the latest border for each range.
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

        // 編集エディタ生成
        public override FrameworkElement CreateCellEditor(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            // The base editor is created but disabled, so the user cannot type into a cell through
            // the grid's editor.
            var cell = base.CreateCellEditor(grid, cellType, rng);

            cell.IsEnabled = false;

            return cell;
        }

        /// <summary>
        /// Removes the disposed border from the map by searching the values, since the map is keyed
        /// by range. Later repaints then no longer touch a recycled border.
        /// </summary>
        public override void DisposeCell(C1FlexGrid grid, CellType cellType, FrameworkElement cell)
        {
            if (cell is Border bdr)
            {
                CellRange keyCelRange = new CellRange();
                bool flg = false;
                foreach (KeyValuePair<CellRange, Border> kv in _RowBorderList)
                {
                    if (kv.Value.Equals(bdr))
                    {
                        keyCelRange = kv.Key;
                        flg = true;

                        break;
                    }
                }

                if (flg)
                {
                    _RowBorderList.Remove(keyCelRange);
                }

                // Clearing the child makes a reused border start empty, without the custom control
                // placed in it earlier.
                bdr.Child = null;
            }

            // The base disposal runs last, after the border has left the map and lost its content.
            base.DisposeCell(grid, cellType, cell);
        }

        #endregion
    }
}
