/*
 * Tells the C1FlexGrid which cells to draw as one merged block: the grid passes in a single cell's
 * range and GetMergedRange returns it widened. Data cells in the MonNumber and MonName columns
 * grow up and down over neighbouring rows that display the same text. Several fixed header columns
 * merge across the two header rows when both rows hold the same text. The top header row of Axis
 * columns grows sideways through SetMergeColServo, over columns with the same servo heading and
 * the same band number in their Tag. Every comparison goes through helpers that turn cell content
 * into a string, with null becoming a fixed placeholder.
 */
using System;
using C1.WPF.FlexGrid;

using NorroBex.Modules.Monitor.Views;
using NorroBex.Modules.Monitor.Models;


namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// ３行行のセルをマージする
    /// </summary>
    public class MonMergeManager : IMergeManager
    {
        /// <summary>
        /// マージ処理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cellType"></param>
        /// <param name="rng"></param>
        /// <returns></returns>
        public CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange rng)
        {
            // Columns are identified by their binding path, so every column that reaches this
            // method needs a Binding with a Path.
            C1.WPF.FlexGrid.Column col = grid.Columns[rng.Column];
            System.Reflection.PropertyInfo property = col.PropertyInfo;
            string columnName  = col.Binding.Path.Path;


            ////データ行の纏め

            if (cellType == C1.WPF.FlexGrid.CellType.Cell)
            {
                // 【モニタNo】列と【監視項目名】列をグループにする
                if (columnName == "MonNumber" || columnName == "MonName")
                {
                    //↓にマージ
                    for (int i = rng.Row; i < grid.Rows.Count - 1; i++)
                    {
                        // Worked case: rows 2, 3 and 4 all show 5 in MonNumber and rng.Row is 3.
                        // This loop sets Row2 to 4 and stops at row 5, and the upward loop sets
                        // Row to 2 and stops at row 1, so rows 2–4 become one cell. Null cells
                        // count as empty text, so neighbouring blank cells merge too.
                        if (GetDataDisplay(grid, i, rng.Column) != GetDataDisplay(grid, i + 1, rng.Column))
                        {
                            break;
                        }
                        // Row2 is written only after the match test, so the range never takes in
                        // the first row that differs.
                        rng.Row2 = i + 1;
                    }

                    //↑にマージ
                    for (int i = rng.Row; i > 0; i--)
                    {
                        if (GetDataDisplay(grid, i, rng.Column) != GetDataDisplay(grid, i - 1, rng.Column))
                        {
                            break;
                        }
                        rng.Row = i - 1;
                    }
                }
            }

            ////列見出しの纏め

            if (cellType == C1.WPF.FlexGrid.CellType.ColumnHeader)
            {
                // These columns show one label spanning both header rows, but only when the two
                // rows carry the same text.
                if (columnName == "ControlKindNm"     || columnName == "IfKindNm"   ||
                    columnName == "MonNumber"         || columnName == "MonName"    ||
                    columnName == "Unit"              || columnName == "MotionUnit" ||
                    columnName == "StatusUnit")
                {
                    //↓にマージ
                    for (int i = rng.Row; i < 1; i++)
                    {
                        // With the bound i < 1, only header row 0 looks downward, and only as far
                        // as row 1. Row 1 reaches row 0 through the upward loop instead.
                        if (GetColumnHeaderDataDisplay(grid, i, rng.Column) != GetColumnHeaderDataDisplay(grid, i + 1, rng.Column))
                        {
                            break;
                        }
                        rng.Row2 = i + 1;
                    }

                    //↑にマージ
                    for (int i = rng.Row; i > 0; i--)
                    {
                        if (GetColumnHeaderDataDisplay(grid, i, rng.Column) != GetColumnHeaderDataDisplay(grid, i - 1, rng.Column))
                        {
                            break;
                        }
                        rng.Row = i - 1;
                    }
                }
            }

            // サーボ情報の纏め
            if (cellType == C1.WPF.FlexGrid.CellType.ColumnHeader)
            {
                // Only header row 0 of Axis columns merges sideways; row 1 stays one cell per
                // column.
                if (columnName.IndexOf("Axis") > -1 && rng.Row == 0)
                {
                    SetMergeColServo(grid.ColumnHeaders, ref rng);
                }
            }

            // A cell that matches none of the cases gets back the incoming range unchanged.
            return rng;
        }

        // セルの表示内容を取得する
        private string GetDataDisplay(C1FlexGrid grid, int r, int c)
        {
            string strDisp = string.Empty;

            if (grid[r, c] != null) { strDisp = grid[r, c].ToString(); }

            return strDisp;
        }
        /// <summary>
        /// ヘッダの表示内容を取得する
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="r">行番号</param>
        /// <param name="c">列番号</param>
        /// <returns></returns>
        private string GetColumnHeaderDataDisplay(C1FlexGrid grid, int r, int c)
        {
            string strDisp = string.Empty;

            if (grid.ColumnHeaders[r, c] != null) { strDisp = grid.ColumnHeaders[r, c].ToString(); }

            return strDisp;
        }

        /// <summary>
        ///サーボのセル結合を作成する
        /// </summary>
        /// <param name="gridHP">Grid.</param>
        /// <param name="rng">Rng.</param>
        private void SetMergeColServo(GridPanel gridHP, ref CellRange rng)
        {
	        string strServo	        = string.Empty;
	        string strDataDisp      = string.Empty;
            int    mergeStartIndex  = rng.Column;
            int    mergeEndIndex    = rng.Column2;
            uint   uiCheckBandNo    = 0;
	        uint   uiBandNo		    = 0;

            // サーボ名称を取得
            strServo = GetServoNmDisplay(gridHP, rng.Row, rng.Column);

            // Columns take part only when their Tag holds a band number, so a start column without
            // one is left unmerged.
            if (gridHP.Columns[rng.Column].Tag == null)
            {
                return;
            }
            // Tag must hold a boxed uint. The cast unboxes it, and a boxed value of another
            // numeric type would throw InvalidCastException.
            uiCheckBandNo = (uint)gridHP.Columns[rng.Column].Tag;

	        ////右にサーボ情報が続いているか
	        for (int i = mergeStartIndex + 1; i < gridHP.Columns.Count; i++)
	        {
                if (gridHP.Columns[i].Tag == null)
                {
                    break;
                }

		        //見出しの表示内容を取得する
                strDataDisp = GetServoNmDisplay(gridHP, rng.Row, i);

		        //帯番号を取得
                uiBandNo = (uint)gridHP.Columns[i].Tag;

		        //サーボ名称、帯数の値が違うか
		        if (strDataDisp.Equals(System.DBNull.Value.ToString()) || ( !strServo.Equals(strDataDisp) || uiCheckBandNo != uiBandNo ))		
		        {
			        break;
		        }

                // Example: columns 3, 4 and 5 all read "A" in row 0 and have Tags 1, 1 and 2.
                // Starting from column 3, this sets Column2 to 4 and stops at column 5 because its
                // band number differs.
                rng.Column2 = i;
	        }

	        ////左にサーボ情報が続いているか
	        for (int i = mergeStartIndex - 1; i > 0; i--)
	        {
                // The leftward loop stops before column 0, so column 0 is never pulled into a
                // servo span. A missing Tag, a placeholder heading, another name or another band
                // number also ends the loop.
                if (gridHP.Columns[i].Tag == null)
                {
                    break;
                }

		        //見出しの表示内容を取得する
                strDataDisp = GetServoNmDisplay(gridHP, rng.Row,  i);

	 	        //帯番号を取得
                uiBandNo = (uint)gridHP.Columns[i].Tag;

		        //サーボ名称、帯数の値が違うか
		        if (strDataDisp.Equals(System.DBNull.Value.ToString()) || ( !strServo.Equals(strDataDisp) || uiCheckBandNo != uiBandNo ))		
		        {
			        break;
		        }
		
                rng.Column = i;
	        }

        }
        /// <summary>
        /// サーボ名称の表示内容を取得する
        /// </summary>
        /// <param name="grid">PropertyDialogGridクラスの参照</param>
        /// <param name="iRow">行番号</param>
        /// <param name="iCol">列番号</param>
        /// <returns></returns>
        private string GetServoNmDisplay(GridPanel grid, int iRow, int iCol)
        {
	        // Starts as the DBNull text, which the callers treat as "no heading". The same text
	        // comes back for out-of-range indexes, null cells or any exception thrown by the
	        // indexer.
	        string strServo = System.DBNull.Value.ToString();

            try
            {
	            // 列情報が無い場合は無視
	            if (iCol >= grid.Columns.Count || iRow >= grid.Rows.Count || grid[iRow,iCol] == null)
                {
		            return strServo;
                }

		        strServo = grid[iRow, iCol].ToString();
            }
            catch
            { 
            }

	        return strServo;
        }
    }
}
