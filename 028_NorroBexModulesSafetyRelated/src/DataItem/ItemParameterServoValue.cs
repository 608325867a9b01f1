/*
 * Holds one servo parameter reading: the parameter ID, the returned value and a success code. The
 * default constructor sets all three to zero, and the other constructor takes them from an
 * EvlavanServoPRMVALUEINFO result.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.DataItem
{
    /// <summary>
    /// サーボパラメータ情報
    /// </summary>
    public class ItemParameterServoValue
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterServoValue()
        {
            this.ParamID = 0;
            this.Success = 0;
            this.Value = 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemParameterServoValue(uint paramID, EvlavanServoPRMVALUEINFO valueInfo)
        {
            this.ParamID = paramID;
            // The raw nSuccess code is stored unchanged and not checked here, so callers interpret
            // it.
            this.Success = valueInfo.nSuccess;
            this.Value = valueInfo.lValue;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// AxisServoValue + 成功/失敗
        /// </summary>
        public ushort Success { get; set; }

        /// <summary>
        /// パラメータID
        /// </summary>
        public uint ParamID { get; set; }

        /// <summary>
        /// パラメータ値
        /// </summary>
        public uint Value { get; set; }
        #endregion

    }
}
