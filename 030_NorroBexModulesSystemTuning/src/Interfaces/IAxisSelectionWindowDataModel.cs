/*
 * Declares one lookup: the axis selection item for a given component ID.
 */
using NorroBex.Modules.SystemTuning.DataItem;

namespace NorroBex.Modules.SystemTuning.Interfaces
{
    /// <summary>
    /// 軸テーブルウィンドウのデータモデル
    /// </summary>
    public interface IAxisSelectionWindowDataModel
    {
        ItemSelectionAxis GetSelectionAxis(uint compId);
    }
}
