/*
 * Holds one servo parameter value and its read status, taken from either of two native value
 * structs.
 */
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.DataItem
{
    public class ItemParameterServoValue
    {
        public ItemParameterServoValue()
        {
            // Same values as the field defaults, so a default instance has ID, status and value
            // all zero.
            this.ParamID = 0;
            this.Success = 0;
            this.Value = 0;

        }

        /// <summary>
        /// パラメータ変更時の値コンストラクタ
        /// </summary>
        /// <param name="paramID">パラメータID</param>
        /// <param name="valueInfo">パラメータ、設定値、取得エラーほか</param>
        public ItemParameterServoValue(uint paramID, EvlavanServoPRMVALUEINFO valueInfo)
        {
            this.ParamID = paramID;
            // Both struct constructors copy nSuccess directly into Success.
            this.Success = valueInfo.nSuccess;
            this.Value = valueInfo.lValue;
        }

        /// <summary>
        /// パラメータ変更時の値コンストラクタ（CDO一括読込の値）
        /// </summary>
        /// <param name="paramID">パラメータID</param>
        /// <param name="valueInfo">取得成功失敗と設定値</param>
        public ItemParameterServoValue(uint paramID, EvlavanServoPRMLONGVALUEINFO valueInfo)
        {
            this.ParamID = paramID;
            this.Success = valueInfo.nSuccess;
            // This constructor converts lValue to uint with an explicit cast, while the other one
            // assigns it directly.
            this.Value = (uint)valueInfo.lValue;
        }

        /// <summary>
        /// 取得成功失敗
        /// </summary>
        public ushort Success { get; set; }
        /// <summary>
        /// パラメータID
        /// </summary>
        public uint ParamID { get; set; }
        /// <summary>
        /// 設定値
        /// </summary>
        public uint Value { get; set; }
    }
}
