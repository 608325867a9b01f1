/*
 * Decides which column-header cells of a FlexGrid merge. Header columns whose Tag is a list of
 * ItemParameterEditValue merge sideways: in row 0, neighbours join when they have the same text
 * and the same parent component ID from IComponentService; in row 1, the same text is enough.
 * Other header columns span all header rows vertically, and cells outside the column header come
 * back unchanged. Each helper widens the CellRange in place, scanning right and then left from the
 * starting column until a neighbour differs.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.CDOMonitor.Interface;

using System;
using System.Collections.Generic;

using C1.WPF.FlexGrid;
using NorroBex.Modules.CDOMonitor.DataItem;
namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    /// <summary>
    /// 方式名Gridセル結合管理クラス
    /// </summary>
    public class ParaGridMergeManagerForMPE : IMergeManager
    {
        private readonly IComponentService _componentService;
        private readonly ICDOMonitorEditGridViewModel _parameterEditGridViewModel;

        public ParaGridMergeManagerForMPE(IComponentService componentService, ICDOMonitorEditGridViewModel parameterEditGridViewModel)
        {
            _componentService = componentService;
            _parameterEditGridViewModel = parameterEditGridViewModel;
        }

        /// <summary>
        /// セル結合の範囲を取得
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cellType"></param>
        /// <param name="rng"></param>
        /// <returns></returns>
        public C1.WPF.FlexGrid.CellRange GetMergedRange(C1.WPF.FlexGrid.C1FlexGrid grid, CellType cellType, C1.WPF.FlexGrid.CellRange rng)
        {
            // The column is found in the header panel by the range's starting column; a list-typed
            // Tag marks a parameter column.
            Column col = grid.ColumnHeaders.Columns[rng.Column];

            List<ItemParameterEditValue> ipe = col.Tag as List<ItemParameterEditValue>;
            if (cellType == CellType.ColumnHeader && ipe != null && !col.ColumnName.Equals("ServoVal"))
            {
                if(rng.Row == 0)
                {
                    // The list must hold at least one item, because the first item's component ID
                    // supplies the parent ID that neighbours must share.
                    SetMergeColServo(grid.ColumnHeaders, ipe[0], ref rng);
                }
                else if(rng.Row == 1)
                {
                    SetMergeColAxis(grid.ColumnHeaders, ref rng);
                }
            }
            else if (cellType == CellType.ColumnHeader)
            {
                // ServoVal and columns without a parameter list cover every header row; with no
                // header rows, Row2 is clamped to 0 instead of -1.
                rng.Row = 0;
                int iRow = grid.ColumnHeaders.Rows.Count - 1;
                if(iRow < 0)
                {
                    iRow = 0;
                }
                rng.Row2 = iRow;
            }

            return rng;
        }

        /// <summary>
        /// 列ヘッダー（サーボ名）の結合条件見直し版
        /// </summary>
        /// <param name="gridHP"></param>
        /// <param name="ipe"></param>
        /// <param name="rng"></param>
        private void SetMergeColServo(GridPanel gridHP, ItemParameterEditValue ipe, ref C1.WPF.FlexGrid.CellRange rng)
        {
            string strVal = string.Empty;
            string strNxtVal = string.Empty;

            int iCol = rng.Column;

            // Parent IDs from IComponentService: columns under different parents never merge, even
            // when their text matches.
            uint iCompSvoId = 0;
            uint iCompNxtSvoId = 0;

            //初期位置からの結合
            strVal = GetDataDisplay(gridHP, rng.Row, rng.Column);
            iCompSvoId = _componentService.GetComponentParentID(ipe.CompornentId);

            // Example: columns 2, 3 and 4 show the same text under one parent and column 5
            // differs. Starting at 3, this loop sets Column2 to 4 and stops at 5, then the next
            // loop sets Column to 2, giving the range 2 to 4.
            for (int i = iCol + 1; i < gridHP.Columns.Count; i++)
            {
                // A column without a parameter list ends the scan, so a merge never extends into
                // non-parameter columns.
                if (gridHP.Columns[i].Tag == null) break;

                strNxtVal = GetDataDisplay(gridHP, rng.Row, i);

                List<ItemParameterEditValue> ipet = gridHP.Columns[i].Tag as List<ItemParameterEditValue>;
                if (ipet == null) break;

                ItemParameterEditValue ipev = ipet[0];
                iCompNxtSvoId = _componentService.GetComponentParentID(ipev.CompornentId);

                // Stops on the sentinel text GetDataDisplay returns for a missing cell, on
                // different text, or on a different parent.
                if (strNxtVal.Equals(DBNull.Value.ToString()) ||
                    !strVal.Equals(strNxtVal) ||
                    iCompSvoId != iCompNxtSvoId) break;

                rng.Column2 = i;
            }

            // The scan runs while i > 0, so column 0 is never taken into the range.
            for (int i = iCol - 1; i > 0; i--)
            {
                if (gridHP.Columns[i].Tag == null) break;

                strNxtVal = GetDataDisplay(gridHP, rng.Row, i);

                List<ItemParameterEditValue> ipet = gridHP.Columns[i].Tag as List<ItemParameterEditValue>;
                if (ipet == null) break;

                ItemParameterEditValue ipev = ipet[0];
                iCompNxtSvoId = _componentService.GetComponentParentID(ipev.CompornentId);

                if (strNxtVal.Equals(DBNull.Value.ToString()) ||
                    !strVal.Equals(strNxtVal) ||
                    iCompSvoId != iCompNxtSvoId) break;

                rng.Column = i;
            }
        }

        /// <summary>
        /// 列ヘッダー（軸名）の結合条件見直し版
        /// </summary>
        /// <param name="gridHP"></param>
        /// <param name="rng"></param>
        private void SetMergeColAxis(GridPanel gridHP, ref C1.WPF.FlexGrid.CellRange rng)
        {
            string strVal = string.Empty;
            string strNxtVal = string.Empty;

            int iCol = rng.Column;

            //初期位置からの結合
            strVal = GetDataDisplay(gridHP, rng.Row, rng.Column);

            // Axis names merge on text alone, without the Tag and parent checks used for the servo
            // row.
            for (int i = iCol + 1; i < gridHP.Columns.Count; i++)
            {
                strNxtVal = GetDataDisplay(gridHP, rng.Row, i);

                if (strNxtVal.Equals(DBNull.Value.ToString()) ||
                    !strVal.Equals(strNxtVal)) break;

                rng.Column2 = i;
            }

            for (int i = iCol - 1; i > 0; i--)
            {
                strNxtVal = GetDataDisplay(gridHP, rng.Row, i);

                if (strNxtVal.Equals(DBNull.Value.ToString()) ||
                    !strVal.Equals(strNxtVal)) break;

                rng.Column = i;
            }
        }

        /// <summary>
        /// データ値の取得処理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="iRow"></param>
        /// <param name="iCol"></param>
        /// <returns></returns>
        private string GetDataDisplay(GridPanel grid, int iRow, int iCol)
        {
            // Returns DBNull.Value.ToString() when the cell is out of range, null or throws, and
            // callers treat that text as a stopping value.
            string strRtn = string.Empty;
            strRtn = DBNull.Value.ToString();

            try
            {
                if (iCol >= grid.Columns.Count || iRow >= grid.Rows.Count || grid[iRow, iCol] == null)
                    return strRtn;

                strRtn = grid[iRow, iCol].ToString();
            }
            catch
            {
            }

            return strRtn;
        }
    }
}
