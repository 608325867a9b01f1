using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    /// <summary>
    /// パラメータ読み出し結果情報(1つ分)項目
    /// </summary>
    public class ItemOneParaValue
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemOneParaValue()
        {
            // A default instance reads as success 0 with ID 0 and value 0, which matches a
            // successful read of parameter 0.
            ParamID = 0;    //パラメータID
            Success = 0;    //読み出し結果
            Value = 0;      //パラメータ値
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramID">パラメータID</param>
        /// <param name="valueInfo">パラメータ値情報</param>
        public ItemOneParaValue(uint paramID, EvlavanServoPRMVALUEINFO valueInfo)
        {
            ParamID = paramID;  //パラメータID
            // Success is copied as is: 0 means the read worked, 1 means it failed, and Value only
            // counts when Success is 0.
            Success = valueInfo.nSuccess;  //パラメータ読み出し結果 0:正常 1:異常
            Value = valueInfo.lValue;      //パラメータ値
        }

        /// <summary>
        /// パラメータ読み出し結果 0:正常 1:異常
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
    }
}
