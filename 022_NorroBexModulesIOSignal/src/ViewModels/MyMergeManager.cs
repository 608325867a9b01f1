/*
 * Merges the first two grid rows in blocks of eight columns, so each header value spans one
 * byte-wide group; every other row and cell type is returned unchanged.
 */
using C1.WPF.FlexGrid;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// セルをマージするためのクラス。
    /// 入力・出力信号テーブルの上から2行をマージする
    /// </summary>
    public class MyMergeManager : IMergeManager
    {
        /// <summary>
        /// マージ範囲を決定するメソッド。
        /// 8bit単位でセルをマージする。
        /// </summary>
        /// <param name="grid">対象のFlexGrid。</param>
        /// <param name="cellType">対象のCellType。</param>
        /// <param name="rg">マージ対象のCellRange。</param>
        /// <returns>引数rgに、変更を加えたCellRange。</returns>
        public CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange rg)
        {
            if (cellType == CellType.Cell)
                if (rg.Row == 0 || rg.Row == 1)
                {
                    // The range snaps to the start of its group: column 13 gives 13 - 13 % 8 = 8,
                    // so Column2 becomes 15.
                    rg.Column = rg.Column - rg.Column % 8;
                    rg.Column2 = rg.Column + 7;
                }
            return rg;
        }
    }
}
