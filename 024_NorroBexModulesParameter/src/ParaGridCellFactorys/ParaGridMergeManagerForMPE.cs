/*
 * Tells a FlexGrid which column-header cells merge into one. Columns whose Tag holds a list of
 * ItemParameterEditValue items, except the column named "ServoVal", merge sideways. In header row
 * 0, neighbours join when their text, parent component ID and header compare state match those of
 * the starting column; in row 1, matching text alone is enough. Any other column-header cell spans
 * every header row. Cell text comes from GetDataDisplay, whose DBNull text result stops a merge,
 * and the two injected services supply parent IDs and compare states.
 */
using C1.WPF.FlexGrid;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>MPE用のグリッドマージクラス <c>ParaGridMergeManagerForMPE<c/></summary>
    public class ParaGridMergeManagerForMPE : IMergeManager
    {

        #region ##### メンバー #####

        private readonly IComponentService _componentService = null;
        private readonly IParameterEditGridViewModel _parameterEditGridViewModel;

        #endregion

        #region ##### コンストラクタ #####
        /// <summary>グリッドマージクラスのコンストラクタ <c>ParaGridMergeManagerForMPE</c></summary>
        /// <param name="componentService">コンポーネントサービス<c>IComponentService</c></param>
        public ParaGridMergeManagerForMPE(IComponentService componentService, IParameterEditGridViewModel parameterEditGridViewModel)
        {

            _componentService = componentService;
            _parameterEditGridViewModel = parameterEditGridViewModel;

        }
        #endregion

        #region ##### IMergeMaagerで固有に実装したRange #####

        /// <summary>セルの結合(ヘッダー部のセル結合を行います)</summary>
        /// <param name="grid"></param>
        /// <param name="cellType"></param>
        /// <param name="rng"></param>
        /// <returns></returns>
        public CellRange GetMergedRange(C1FlexGrid grid, C1.WPF.FlexGrid.CellType cellType, CellRange rng)
        {

            // The header column's Tag is either null or the list of items for that column; only
            // the first item is used to identify it.
            Column cols = grid.ColumnHeaders.Columns[rng.Column];

            List<ItemParameterEditValue> axisLs = cols.Tag as List<ItemParameterEditValue>;

            if (cellType == C1.WPF.FlexGrid.CellType.ColumnHeader && axisLs != null && cols.ColumnName.Equals("ServoVal") == false)
            {
                // Header rows below row 1 in a tagged column keep the range as given.
                if (rng.Row == 0)
                {
                    SetMergeColServo(grid.ColumnHeaders, axisLs[0], ref rng);
                }
                else if (rng.Row == 1)
                {
                    SetMergeColAxis(grid.ColumnHeaders, ref rng);
                }

            }
            else if (cellType == C1.WPF.FlexGrid.CellType.ColumnHeader)
            {
                // Example: with 3 header rows the range becomes rows 0 to 2; with no header rows
                // maxRow would be -1 and is clamped to 0.
                rng.Row = 0;
                int maxRow = grid.ColumnHeaders.Rows.Count - 1;
                if (maxRow < 0)
                {
                    maxRow = 0;
                }
                rng.Row2 = maxRow;
            }

            return rng;
        }

        /// <summary>セルの表示文字列を取得する</summary>
        /// <param name="grid">グリッド<c>GridPanel</c></param>
        /// <param name="iRow">行</param>
        /// <param name="iCol">列</param>
        /// <returns>表示文字列</returns>
        private string GetDataDisplay(GridPanel grid, int iRow, int iCol)
        {
            // The DBNull text is the no-value sentinel that the merge scans compare against to
            // stop.
            string sRet = DBNull.Value.ToString();
            try
            {
                // Out-of-range indexes or a null cell return the sentinel instead of throwing, and
                // any exception while reading is swallowed the same way.
                if (iCol >= grid.Columns.Count || iRow >= grid.Rows.Count || grid[iRow, iCol] == null)
                {
                    return sRet;
                }
                sRet = grid[iRow, iCol].ToString();
            }
            catch
            { }
            return sRet;
        }

        /// <summary>サーボ方向に結合するセルのセル結合を行う</summary>
        /// <param name="gridHP">グリッド<c>GridPanel</c></param>
        /// <param name="rng">結合範囲<c>CellRange</c></param>
        /// <returns></returns>
        private void SetMergeColServo(GridPanel gridHP, ItemParameterEditValue ipe, ref CellRange rng)
        {
            string sVal = string.Empty;
            string cVal = string.Empty;
            int rngCol = rng.Column;
            uint rngServoId = 0;
            uint curServoId = 0;
            int rngState = -1;
            int curState = -1;

            sVal = this.GetDataDisplay(gridHP, rng.Row, rng.Column);
            // The starting column is identified by its header compare state and by the parent ID
            // of its first item's component.
            rngState = _parameterEditGridViewModel.GetHeaderItemCompState(ipe.CompornentId);
            rngServoId = _componentService.GetComponentParentID(ipe.CompornentId);
            // Scans right, widening Column2 one column at a time until a column has no list Tag,
            // no text, different text, a different parent or a different state.
            for (int col = rngCol + 1; col < gridHP.Columns.Count; col++)
            {
                //横の情報を入れたタグとは違うので、そこでストップ
                if (gridHP.Columns[col].Tag == null)
                    break;

                cVal = this.GetDataDisplay(gridHP, rng.Row, col);
                List<ItemParameterEditValue> axisLs2 = gridHP.Columns[col].Tag as List<ItemParameterEditValue>;
                if (axisLs2 == null) break;

                ItemParameterEditValue ipe2 = axisLs2[0];

                curServoId = _componentService.GetComponentParentID(ipe2.CompornentId);
                // Example: columns 2 to 4 show the same text and parent, but column 4 has another
                // state, so a range that starts at 2 ends with Column2 = 3.
                if (cVal.Equals(DBNull.Value.ToString()) || sVal.Equals(cVal) == false || rngServoId != curServoId)
                {
                    break;
                }
                curState = _parameterEditGridViewModel.GetHeaderItemCompState(ipe2.CompornentId);
                if (curState != rngState)
                {
                    break;
                }
                
                rng.Column2 = col;
            }

            // Scans left in the same way; the loop runs only while col > 0, so column 0 never
            // joins a merge.
            for (int col = rngCol - 1; col > 0; col--)
            {
                //横の情報を入れたタグとは違うので、そこでストップ
                if (gridHP.Columns[col].Tag == null)
                    break;

                cVal = this.GetDataDisplay(gridHP, rng.Row, col);
                List<ItemParameterEditValue> axisLs2 = gridHP.Columns[col].Tag as List<ItemParameterEditValue>;
                if (axisLs2 == null) break;
                ItemParameterEditValue ipe2 = axisLs2[0];

                curServoId = _componentService.GetComponentParentID(ipe2.CompornentId);
                if (cVal.Equals(DBNull.Value.ToString()) || sVal.Equals(cVal) == false || rngServoId != curServoId)
                {
                    break;
                }
                curState = _parameterEditGridViewModel.GetHeaderItemCompState(ipe2.CompornentId);
                if (curState != rngState)
                {
                    break;
                }

                rng.Column = col;
            }
        }

        /// <summary>軸方向に結合するセルのセル結合を行う</summary>
        /// <param name="gridHP">グリッド<c>GridPanel</c></param>
        /// <param name="rng">結合範囲<c>CellRange</c></param>
        /// <returns></returns>
        private void SetMergeColAxis(GridPanel gridHP, ref CellRange rng)
        {
            string sVal = string.Empty;
            string cVal = string.Empty;
            int rngCol = rng.Column;

            // Row 1 merges on equal text alone, without the parent or state checks of row 0, and
            // does not look at the neighbours' Tags.
            sVal = this.GetDataDisplay(gridHP, rng.Row, rng.Column);
            for (int col = rngCol + 1; col < gridHP.Columns.Count; col++)
            {
                cVal = this.GetDataDisplay(gridHP, rng.Row, col);
                if (cVal.Equals(DBNull.Value.ToString()) || sVal.Equals(cVal) == false)
                {
                    break;
                }
                rng.Column2 = col;
            }

            // As in the servo scan, the left scan stops before column 0.
            for (int col = rngCol - 1; col > 0; col--)
            {
                cVal = this.GetDataDisplay(gridHP, rng.Row, col);
                if (cVal.Equals(DBNull.Value.ToString()) || sVal.Equals(cVal) == false)
                {
                    break;
                }
                rng.Column = col;
            }
        }
        #endregion

    }
}
