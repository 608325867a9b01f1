#region [ヘッダ]
using System.Collections.Generic;
#endregion

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// One copy check result per failing axis and parameter. uErrParamId and uBitErrvId are 0 when
    /// there is no error. The string fields hold the value and its limits as text for display.
    /// </summary>
    public partial class ItemAxisCopyCheckInfo
    {
        /// <summary>
        /// コンポーネントId
        /// ＮＧ軸を見る用
        /// </summary>
        public uint uCmpId;

        /// <summary>
        /// OutofRange または データサイズエラー
        /// </summary>
        public AxisCopyErrType eAxisCopyErrType;

        /// <summary>
        /// エラーの場合：パラメータID
        /// 正常の場合；ID＝０
        /// </summary>
        public uint uErrParamId;

        /// <summary>
        /// エラーの場合：パラメータBitID　正常の場合；ID＝０
        /// </summary>
        public uint uBitErrvId;

        /// <summary>
        /// エラー値
        /// </summary>
        public string strErrVal;

        /// <summary>
        /// エラー値の最小値
        /// </summary>
        public string strErrValMin;

        /// <summary>
        /// エラー値の最大値
        /// </summary>
        public string strErrValMax;

        /// <summary>
        /// 貼り付け編集値
        /// </summary>
        public List<ItemParameterEditValue> PasteEditParameterInfo;

        /// <summary>
        /// 貼り付けIndex位置
        /// </summary>
        public uint uPasteId;
    }
}
