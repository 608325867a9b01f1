using C1.WPF.FlexGrid;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// C1FlexGridグリッドにセル結合動作を加えるインターフェースです。
    /// </summary>
    public interface IMergeManager
    {
        /// <summary>
        /// 結合セルの範囲を返します
        /// </summary>
        /// <param name="grid">結合セルを取得するグリッド</param>
        /// <param name="cellType">調整するセルの種類</param>
        /// <param name="range">対象のセル範囲</param>
        /// <returns>結合セルの範囲</returns>
        CellRange GetMergedRange(C1FlexGrid grid, CellType cellType, CellRange range);
    }
}
