/*
 * Line states stored as an int. LINESTS_DEFAULT is 0, so an unassigned LineStatus field reads as
 * the default state.
 */
using NorroBex.Modules.AnomalyDetection;

namespace NorroBex.Modules.AnomalyDetection.DataItem
{
    public enum LineStatus : int
    {
        /// 0：初期状態(デフォルト)
        LINESTS_DEFAULT = 0,
        /// 1：表示状態
        LINESTS_DISP = 1,
        /// 2：有効状態
        LINESTS_ENABLE = 2,
    }
}
