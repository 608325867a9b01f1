/*
 * Parameter category IDs whose groups show a caution message: the user unit dimension and the
 * sensor counts per function slot.
 */
namespace NorroBex.Modules.SafetyRelated.Constants
{
    /// <summary>
    /// 注意メッセージを表示するパラメータグループ（カテゴリ名ID）
    /// </summary>
    public enum CategoryNameId : uint
    {
        //指令単位ディメンション
        OpeSpec_UserUnit = 1504,

        //機能スロット割り付けセンサ数
        SLOT_CONNECT_NUM_BASE = 1600,
        /// <summary>
        /// Slot IDs follow the base, one apart, through 1608.
        /// </summary>
        SLOT_CONNECT_NUM_ENC1 = 1601,
        SLOT_CONNECT_NUM_ENC2 = 1602,
        SLOT_CONNECT_NUM_ENC3 = 1603,
        SLOT_CONNECT_NUM_ENCM = 1604,
        SLOT_CONNECT_NUM_APOS = 1605,
        SLOT_CONNECT_NUM_VEL = 1606,
        SLOT_CONNECT_NUM_TOUT = 1607,
        SLOT_CONNECT_NUM_IO = 1608,
    }
}
