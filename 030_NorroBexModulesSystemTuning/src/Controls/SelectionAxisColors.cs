/*
 * Color keys for axis selection rows; the row view model paints Master messages red and Normal
 * ones black.
 */
namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// 軸選択リストの軸名表示項目の色
    /// </summary>
    public enum SelectionAxisCtrlColol
    {
        Normal,
    }

    /// <summary>
    /// 軸選択リストの軸の状態(メッセージ)表示項目の色
    /// </summary>
    public enum SelectionAxisMessageCtrlColol
    {
        Normal,
        Master,
    }
}
