/*
 * Internal definitions for parameter value checks. The edit, display and range type enums take
 * their member values from ParameterCommon constants. The error-code enum uses literal numbers for
 * the results of input checking.
 */
namespace NorroBex.Modules.Parameter.Common
{
    /// <summary>
    /// パラメータ値チェック(範囲・リミット)の定義
    /// </summary>
    internal static class ParameterConstant
    {
        /// <summary>編集タイプ(符号付き)</summary>
        public enum EDIT_TYPE : uint
        {
            /// <summary>
            /// Because the enum's base type is uint, both ParameterCommon constants must be
            /// compile-time values that fit in uint.
            /// </summary>
            TYPE_INT = ParameterCommon.EDIT_TYPE_SIGN,             // 符号付き
            TYPE_INT_INV = ParameterCommon.EDIT_TYPE_SIGN_SAFETY,  // 符号付き(安全)
        }

        /// <summary>表示タイプ</summary>
        public enum PARAM_DISP_TYPE
        {
            PRM_DISP_TYPE_INT_HEX = ParameterCommon.DISP_TYPE_SIGN,    // 符号あり10進数、16進数
        }

        /// <summary>範囲情報の種別</summary>
        public enum PARAM_RNG_LIM_TYPE
        {
            PRM_RANGE_TYPE_VAL = ParameterCommon.RANGE_TYPE_USE,    // 上下限値あり
        }

        /// <summary>入力値チェックのエラー(CheckEditData の iErr)</summary>
        public enum PARAM_VAL_CHECK_CODE
        {
            /// <summary>
            /// The error codes are explicit and not contiguous; values such as 3 to 5 have no
            /// member here.
            /// </summary>
            CELL_DATA_INT_ERR = 2,              // 不正な文字
            CELL_DATA_PRM_KEY_WORD_VAL = 6,     // 範囲外(関連パラメータ)
            CELL_DATA_PRM_LIMIT_ERR = 7,        // リミット外
            CELL_DATA_PRM_KEY_WORD_ERR = 8,     // スクリプト実行失敗
        }
    }
}
