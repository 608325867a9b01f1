/*
 * CellFactory for the monitor grid that decides what each header and data cell contains and how it
 * is coloured. CreateCellContent picks the content by the column's binding path. ControlKindNm,
 * MotionUnit and StatusUnit get dedicated cell controls, and columns whose path contains "Axis"
 * get one of three value controls chosen by GridMode. Other columns use the default content.
 * Borders of non-Axis cells are recorded in _RowBorderList, and building any Axis cell repaints
 * all of them so the selected row stands out. CreateColumnHeaderContent recolours Axis headers to
 * mark the selected column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Threading;

using C1.WPF.FlexGrid;
using C1.WPF.FlexGrid.Primitives;

using NorroBex.Modules.Monitor.Properties;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Models;
using NorroBex.Modules.Monitor.Views;

namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// GRIDのセルFactory
    /// </summary>
    class MonitorGridBaseCell : CellFactory
    {
        /// <summary>
        /// For Axis cells, 1 uses MonMotionGridAxisCells, 2 uses MonStatusGridAxisCells and 3 uses
        /// MonIOGridAxisCells. Any other value leaves those cells without content from this
        /// factory.
        /// </summary>
        public int GridMode { get; set; }
        /// <summary>
        /// Keyed by cell range, so rebuilding the same cell replaces its old border instead of
        /// adding a second entry. Axis cells are never stored here.
        /// </summary>
        private Dictionary<CellRange, Border> _RowBorderList = new Dictionary<CellRange, Border>();
        /// <summary>
        /// Header colours: opaque dark blue for an unselected servo heading and opaque amber for
        /// the selected one.
        /// </summary>
        private Brush _HEAD_BASE_BRUSH   = new SolidColorBrush(Color.FromArgb(255, 0, 89, 153));
        private Brush _HEAD_SELECT_BRUSH = new SolidColorBrush(Color.FromArgb(255, 253, 181, 12));

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorGridBaseCell"/> class.
        /// </summary>
        public MonitorGridBaseCell()
        {
        }

        // ヘッダ（ColumnHeader）描画時に、指定先のBorderコントロールの内容（ChildプロパティやBackgroundプロパティなどの値）を編集する処理
        public override void CreateColumnHeaderContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            // Nothing is drawn while the grid has no header columns.
            if (grid.ColumnHeaders.Columns.Count <= 0) return;

            string strColumnIndex  = grid.Columns[rng.Column].Binding.Path.Path;

            // The base call first fills bdr with its default TextBlock. The Axis recolouring below
            // only adjusts that block and does nothing if the child is some other element.
            base.CreateColumnHeaderContent(grid, bdr, rng);

            ////【軸名称】ヘッダの場合は色を変えて表示する
            if (strColumnIndex.IndexOf("Axis") > -1)
            {
                TextBlock tb = bdr.Child as TextBlock;
                if (tb == null) return;

                // Example: with column 4 selected, a row-0 servo heading merged over columns 3–5
                // turns amber with black text. In row 1, only the axis name above column 4 itself
                // turns black.
                int iSelectIndex = grid.Selection.Column;

                // サーボ名
                if (rng.Row == 0) 
                {
                    // 【軸名称】列として表示 - 範囲指定されていたら
                    if (rng.Column <= iSelectIndex && iSelectIndex <= rng.Column2)
                    {
                        bdr.Background        = _HEAD_SELECT_BRUSH; //選択部背景色
                        tb.Foreground         = Brushes.Black;      //文字黒
                    }
                    else
                    {
                        bdr.Background        = _HEAD_BASE_BRUSH;   //サーボ背景色
                        tb.Foreground         = Brushes.White;      //文字白
                    }
                }

                // 軸名称
                else if (rng.Row == 1)
                {
                    // 【軸名称】文字背景色として表示 - 選択状態なら
                    if (iSelectIndex == rng.Column)
                    {
                        tb.Foreground = Brushes.Black;
                    }
                    else
                    {
                        tb.Foreground = Brushes.White;
                    }
                }
            }
        }


        //Gridのセル描画時に呼び出される
        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            //グリッドからデータとプロパティを取り出す
            C1.WPF.FlexGrid.Row    gridRow    = grid.Rows[rng.Row];
            C1.WPF.FlexGrid.Column gridCol    = grid.Columns[rng.Column];
            PropertyInfo    property   = gridCol.PropertyInfo;
            string          columnIndex  = gridCol.Binding.Path.Path;

            //制御のみ個別対応
            if (columnIndex == "ControlKindNm")
            {
                MonControlCell control = new MonControlCell(gridRow);
                // The column's PropertyInfo must be non-null here, because its Name is read
                // without a check.
                control.BindNm         = property.Name;
                bdr.Child              = control;
                bdr.Padding            = new Thickness(0);
                // The panel sets no background of its own, so the border supplies the column's
                // colour.
                bdr.Background         = gridCol.Background;
                addRowBorderLis(grid, bdr, rng);

            }

            //軸－単位とステータスは個別対応
            else if(columnIndex.IndexOf("Axis")>-1){

                //bind設定
                Binding bd      = new Binding(property.Name);

                // Each mode binds the row property of the same name to the control's
                // ValueProperty. The row item is set as an explicit Source, not taken from the
                // cell's DataContext.
                switch (this.GridMode)
                {
                    case 1:
                        MonMotionGridAxisCells MotionWC = new MonMotionGridAxisCells();
                        bdr.Child = MotionWC;
                        bdr.Padding = new Thickness(0);
                        bd.Source = gridRow.DataItem;
                        MotionWC.SetBinding(MonMotionGridAxisCells.ValueProperty, bd);
                        break;
                    case 2:
                        MonStatusGridAxisCells StatusWC = new MonStatusGridAxisCells();
                        // The status control also gets the ItemMonDisp itself in Tag, or null when
                        // the item is some other type.
                        StatusWC.Tag = gridRow.DataItem as ItemMonDisp;
                        bdr.Child    = StatusWC;
                        bdr.Padding  = new Thickness(0);
                        bd.Source    = gridRow.DataItem;
                        StatusWC.SetBinding(MonStatusGridAxisCells.ValueProperty, bd);
                        break;
                    case 3:
                        MonIOGridAxisCells IoWC = new MonIOGridAxisCells();
                        bdr.Child = IoWC;
                        bdr.Padding = new Thickness(0);
                        bd.Source = gridRow.DataItem;
                        IoWC.SetBinding(MonIOGridAxisCells.ValueProperty, bd);
                        break;
                    default:
                        break;
                }

                // Runs for every Axis cell that is built, repainting all recorded borders for the
                // current selection.
                SetSelectedRowBackground(grid);
            }
            else if (columnIndex == "StatusUnit")
            {
                // The binding path is fixed to StatusUnit, matching this column's own path.
                Binding bdun = new Binding("StatusUnit");
                MonStatusGridUnitCells  StatusUnitWC = new MonStatusGridUnitCells();
                StatusUnitWC.Tag    = gridRow.DataItem as ItemMonDisp;
                bdr.Child           = StatusUnitWC;
                bdr.Padding         = new Thickness(0);
                bdun.Source         = gridRow.DataItem;
                StatusUnitWC.SetBinding(MonStatusGridUnitCells.ValueProperty, bdun);
                addRowBorderLis(grid, bdr, rng);
            }
            else if (columnIndex == "MotionUnit")
            {
                MonMotionGridUnitCells MotionUnit = new MonMotionGridUnitCells(gridRow);
                MotionUnit.BindNm                 = property.Name;
                bdr.Child                         = MotionUnit;
                bdr.Padding                       = new Thickness(0);
                bdr.Background                    = gridCol.Background;
                addRowBorderLis(grid, bdr, rng);
            }
            else
            {
                // Plain columns get the default content, and their border is still recorded so
                // that row highlighting reaches them.
                base.CreateCellContent(grid, bdr, rng);
                addRowBorderLis(grid, bdr, rng);
            }
        }

        /// <summary>
        /// Adds the row border lis.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="bdr">Name of the BDR.</param>
        /// <param name="rng">The rng.</param>
        private void addRowBorderLis(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            if (!_RowBorderList.ContainsKey(rng))
            {
                _RowBorderList.Add(rng, bdr);
            }
            else
            {
                _RowBorderList[rng] = bdr;
            }
        }


        /// <summary>
        /// Sets the selected row background.
        /// </summary>
        /// <param name="grid">The grid.</param>
        private void SetSelectedRowBackground(C1FlexGrid grid)
        {
            if (_RowBorderList.Count > 0)
            {
                foreach (CellRange cr in _RowBorderList.Keys)
                {
                     // A range counts as selected when its top row is the selection row, or when
                     // it is a merged range that spans the selection row. For example, a MonNumber
                     // block over rows 2–4 lights up when row 3 is selected.
                     if(cr.Row == grid.Selection.Row   ||  (!cr.IsSingleCell && cr.Row    <= grid.Selection.Row && cr.Row2 >= grid.Selection.Row))
                    {
                        Column col = grid.Columns[cr.Column];
                        // Selected rows reuse the grid's selected-header brush. All other recorded
                        // cells fall back to column 0's background, whatever column they are in.
                        _RowBorderList[cr].Background = grid.ColumnHeaderSelectedBackground;
                    }
                    else
                    {
                        _RowBorderList[cr].Background = grid.Columns[0].Background;
                    }
                }
            }
        }
    }
}
