/*
 * Turns raw servo parameter words into physical values. The motor maximum speed is decoded from a
 * packed base and power-of-ten exponent, rounded, and scaled by the encoder pulse count. The speed
 * limit is a raw value scaled by a user-unit ratio and divided by 1000. The class holds only
 * constants and no state, so its methods can be called in any order.
 */
using System;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces.ModelInterfaces;


namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{ 
    internal class ProcessMotorSpeedModel
    {
        private readonly double BASE_10 = 10;
        private readonly UInt32 COEFF_100 = 100;
        private readonly double MEDIAN_OFFSET = 0.5;        // 四捨五入用の値
        private readonly UInt32 MS_2_SEC = 1000;
        private readonly UInt32 SEC_2_MIN = 60;

        /// <summary>
        /// モータ最高回転速度パラメータから、モータ最高回転速度を求める
        /// </summary>
        /// <param name="param">モータ最高回転速度パラメータ</param>
        /// <returns></returns>
        private double TranslateMotorMaxRotateSpeed(ItemParameterEditValue param)
        {
            // The low byte is an unsigned base (0–255) and the next byte is a power-of-ten
            // exponent; for example, AxisVal 0x0132 gives base 0x32 = 50 and exponent 1.
            UInt32 baseVal = (param.AxisVal & 0xFF);
            // Casting through SByte makes exponent bytes 0x80–0xFF negative, so 0xFF gives 10^-1 =
            // 0.1 instead of 10^255.
            SByte exponent = (SByte)((param.AxisVal >> 8) & 0xFF);
            double multipleRate = Math.Pow(BASE_10, exponent);

            // Worked value: 50 × 100 × 10 = 50000. The base × 100 product is done in UInt32 and is
            // at most 25500, so it cannot overflow before the double multiply.
            return (double)(baseVal * COEFF_100 * multipleRate);
        }

        /// <summary>
        /// モータ最高回転速度(rpm)を求める
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        /// <remarks>（下位8bit × 10^(符号付8bit) × 100 ＋ 0.5）÷ 60 ÷ 1000 × パルス数</remarks>
        public double GetMotorMaxRotateSpeed(ItemParameterEditValue param, UInt32 encoderPulseCount)
        {
            // rpm(round per minute)
            return (TranslateMotorMaxRotateSpeed(param) + MEDIAN_OFFSET)
                / SEC_2_MIN / MS_2_SEC * encoderPulseCount;
        }

        /// <summary>
        /// 速度制限値(m/s)を求める
        /// </summary>
        /// <param name="speedLimitValParam"></param>
        /// <returns></returns>
        /// <remarks>符号なし32bit ×（ユーザー単位分子 ÷ ユーザー単位分母）÷ 1000</remarks>
        public double GetSpeedLimit(ItemParameterEditValue speedLimitValParam,
            UInt32 userUnitNumerator, UInt32 userUnitDenominator)
        {
            //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
            // 速度制限値（m/s）

            double movingRange = speedLimitValParam.AxisVal * (
                userUnitNumerator / (double)userUnitDenominator / 1000
                );

            // The ratio is computed in double, so a zero denominator gives infinity or NaN rather
            // than an exception. Example: AxisVal 2000 with ratio 1/1 gives 2000 × 0.001 = 2.0.
            return movingRange;
            //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
        }
    }
}
