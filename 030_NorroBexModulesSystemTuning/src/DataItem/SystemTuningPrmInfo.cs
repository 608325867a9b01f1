/*
 * Holds one parameter's current servo value together with its parameter and nibble descriptors,
 * and reports whether that value equals the nibble descriptor's value.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SystemTuning.DataItem
{
    /// <summary>
    /// パラメータ情報リスト1件分の情報
    /// </summary>
    public class SystemTuningPrmInfo
    {
        /// <summary>
        /// パラメータ設定値
        /// </summary>
        public uint ServoValue;

        /// <summary>
        /// パラメータ情報
        /// </summary>
        public EvlavanServoPRMINFO PrmInfo;


        /// <summary>
        /// パラメータニブル情報
        /// </summary>
        public EvlavanServoNIBBLEPRM_INFO NibbleInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemTuningPrmInfo()
        {
            // Starts at uint.MaxValue rather than 0, so IsSettingDigit is true for a fresh
            // instance only if the nibble value also equals that number.
            ServoValue = uint.MaxValue;
            PrmInfo = new EvlavanServoPRMINFO();
            NibbleInfo = new EvlavanServoNIBBLEPRM_INFO();
        }

        /// <summary>
        /// ニブル情報の値を設定しているか
        /// </summary>
        /// <returns>true : 設定している</returns>
        public bool IsSettingDigit()
        {
            var ret = false;
            // NibbleInfo is a public field and can be replaced with null; in that case the result
            // stays false.
            if (NibbleInfo != null)
            {
                ret = ServoValue == NibbleInfo.value;
            }

            return ret;
        }
    }
}
