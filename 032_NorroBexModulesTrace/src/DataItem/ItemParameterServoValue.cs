/*
 * Stores one servo parameter read result: its ID, a success code and the value, taken from an
 * EvlavanServoPRMVALUEINFO record or left at zero by the parameterless constructor.
 */
using NorroBex.Infrastructure.Interfaces;
using System;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// サーボパラメータ取得結果（格納用）
    /// </summary>
    public class ItemParameterServoValue
    {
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
        public ItemParameterServoValue(UInt32 paramID, EvlavanServoPRMVALUEINFO valueInfo)
        {
            // Success and Value are copied as given; Value is stored whatever Success holds, and
            // no check between them is made here.
            this.ParamID = paramID;
            this.Success = valueInfo.nSuccess;
            this.Value = valueInfo.lValue;
        }
        /// <summary>
        /// 成功1以上失敗不明
        /// </summary>
        public UInt16 Success { get; set; }
        /// <summary>
        /// パラメータID
        /// </summary>
        public uint ParamID { get; set; }
        /// <summary>
        /// パラメータ値（nSuccessが0以上の場合に使用可能）
        /// </summary>
        public uint Value { get; set; }
    }
}
