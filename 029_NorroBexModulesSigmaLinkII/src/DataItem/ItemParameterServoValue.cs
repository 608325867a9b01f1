/*
 * Holds one servo parameter read result: the parameter id plus the success code and value taken
 * from an EvlavanServoPRMVALUEINFO.
 */
using NorroBex.Infrastructure.Interfaces;


namespace NorroBex.Modules.SigmaLinkII.DataItem
{
    /// <summary>
    /// ｻｰﾎﾞﾊﾟﾗﾒｰﾀ値情報画面用
    /// </summary>
    public class ItemParameterServoValue
    {
        public ItemParameterServoValue()
        {
            ParamID = 0x00;
            Success = 0x00;
            Value = 0x00;
        }

        /// <summary>
        /// Copies nSuccess and lValue as they are; the id comes from the caller, not from
        /// valueInfo.
        /// </summary>
        public ItemParameterServoValue(uint paramID, EvlavanServoPRMVALUEINFO valueInfo)
        {
            ParamID = paramID;
            Success = valueInfo.nSuccess;
            Value = valueInfo.lValue;
        }

        public ushort Success { get; set; }
        public uint ParamID { get; set; }
        public uint Value { get; set; }
    }
}
