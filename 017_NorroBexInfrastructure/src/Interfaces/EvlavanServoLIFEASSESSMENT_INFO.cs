/*
 * Holds one set of life-assessment readings as public fields, grouped into three blocks by the
 * VERSION markers. Each value field has a bValid_ partner with the same suffix that tells whether
 * the value was filled, so a reader should check the flag before using the value. The constructor
 * starts every value at zero and every flag at false, so a fresh instance reports nothing as
 * valid.
 */
using System;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Fields are public and mutable, and nothing keeps a value and its bValid_ flag in step, so
    /// any writer must set both.
    /// </summary>
    public class EvlavanServoLIFEASSESSMENT_INFO
    {
        //VERSION.1
        public short nValue_ServoEnv;
        public short nValue_MotorEnv;
        public UInt16 nValue_FanLife;					//! FAN寿命予測
        public UInt16 nValue_CondenserLife;			//! 電解コンデンサ寿命予測
        public UInt16 nValue_RelayLife;				//! 突入抑制リレー寿命予測
        public UInt16 nValue_DBRelayLife;				//! ダイナミックブレーキリレー寿命予測
        /// <summary>
        /// Validity flags for the six values above, in the same order; false means the matching
        /// value is not to be used.
        /// </summary>
        public bool bValid_ServoEnv;
        public bool bValid_MotorEnv;
        public bool bValid_FanLife;
        public bool bValid_CondenserLife;
        public bool bValid_RelayLife;
        public bool bValid_DBRelayLife;

        //VERSION.2
        public UInt16 nExtensionMode;					//! 拡張モード
        public UInt16 nValue_ServoMotor1Life;			//! サーボパック側ｻｰﾎﾞﾓｰﾀ1冷却ﾌｧﾝ寿命予測
        public UInt16 nValue_ServoMotor2Life;			//! サーボパック側ｻｰﾎﾞﾓｰﾀ2冷却ﾌｧﾝ寿命予測
        /// <summary>
        /// Validity flags for the two cooling fan values just above.
        /// </summary>
        public bool bValid_ServoMotor1Life;
        public bool bValid_ServoMotor2Life;

        //VERSION.3
        public short nValue_ServoOverheatMargin;		//! サーボ過熱まで余裕/注意度
        /// <summary>
        /// The two time values and the total rotations are UInt32, wider than the UInt16 life
        /// values, while the margins and voltages are signed short and so can hold negative values.
        /// </summary>
        public UInt32 nValue_ServoEnergizingTime;		//! サーボ AC運転時間予測
        public UInt16 nValue_ServoEncoderCommErrors;	//! サーボ エンコーダ通信異常予兆
        public UInt16 nValue_ServoMLinkCommErros;		//! サーボ M-LINK通信異常予兆
        public short nValue_MotorOverheatMargin;		//! モータ過熱まで余裕/注意度
        public UInt32 nValue_MotorPowerSupplyingTime;	//! モータ AC運転時間予測
        public UInt16 nValue_MotorLEDLightIntensity;	//! モータ LED光度予測
        public UInt32 nValue_MotorTotalRotations;		//! モータ総回転数
        public short nValue_MotorPowerVoltage;		//! モータ電源（動力）電圧
        public short nValue_MotorBatteryVoltage;		//! モータ バッテリ予兆/性能劣化
        public UInt16 nValue_MotorBearingLife;		//! モータ ベアリング寿命
        public UInt16 nValue_MotorOilSealLife;		//! モータ オイルシール寿命
        /// <summary>
        /// One flag per VERSION.3 value, in the same order as the twelve values above.
        /// </summary>
        public bool bValid_ServoOverheatMargin;
        public bool bValid_ServoEnergizingTime;
        public bool bValid_ServoEncoderCommErrors;
        public bool bValid_ServoMLinkCommErros;
        public bool bValid_MotorOverheatMargin;
        public bool bValid_MotorPowerSupplyingTime;
        public bool bValid_MotorLEDLightIntensity;
        public bool bValid_MotorTotalRotations;
        public bool bValid_MotorPowerVoltage;
        public bool bValid_MotorBatteryVoltage;
        public bool bValid_MotorBearingLife;
        public bool bValid_MotorOilSealLife;

        /// <summary>
        /// Sets every field to the same zero and false that C# would give by default, block by
        /// block, so each field's starting state can be read here.
        /// </summary>
        public EvlavanServoLIFEASSESSMENT_INFO()
        {
            nValue_ServoEnv = 0;
            nValue_MotorEnv = 0;
            nValue_FanLife = 0;				//! FAN寿命予測
            nValue_CondenserLife = 0;		//! 電解コンデンサ寿命予測
            nValue_RelayLife = 0;			//! 突入抑制リレー寿命予測
            nValue_DBRelayLife = 0;			//! ダイナミックブレーキリレー寿命予測
            bValid_ServoEnv = false;
            bValid_MotorEnv = false;
            bValid_FanLife = false;
            bValid_CondenserLife = false;
            bValid_RelayLife = false;
            bValid_DBRelayLife = false;

            //VERSION.2
            nExtensionMode = 0;				//! 拡張モード
            nValue_ServoMotor1Life = 0;	//! サーボパック側ｻｰﾎﾞﾓｰﾀ1冷却ﾌｧﾝ寿命予測
            nValue_ServoMotor2Life = 0;	//! サーボパック側ｻｰﾎﾞﾓｰﾀ2冷却ﾌｧﾝ寿命予測
            bValid_ServoMotor1Life = false;
            bValid_ServoMotor2Life = false;

            //VERSION.3
            nValue_ServoOverheatMargin = 0;		//! サーボ過熱まで余裕/注意度
            nValue_ServoEnergizingTime = 0;		//! サーボ AC運転時間予測
            nValue_ServoEncoderCommErrors = 0;	//! サーボ エンコーダ通信異常予兆
            nValue_ServoMLinkCommErros = 0;		//! サーボ M-LINK通信異常予兆
            nValue_MotorOverheatMargin = 0;		//! モータ過熱まで余裕/注意度
            nValue_MotorPowerSupplyingTime = 0;	//! モータ AC運転時間予測
            nValue_MotorLEDLightIntensity = 0;	//! モータ LED光度予測
            nValue_MotorTotalRotations = 0;		//! モータ総回転数
            nValue_MotorPowerVoltage = 0;		//! モータ電源（動力）電圧
            nValue_MotorBatteryVoltage = 0;		//! モータ バッテリ予兆/性能劣化
            nValue_MotorBearingLife = 0;		//! モータ ベアリング寿命
            nValue_MotorOilSealLife = 0;		//! モータ オイルシール寿命
            // All twelve VERSION.3 flags start false, so none of those values counts until a
            // writer sets its flag.
            bValid_ServoOverheatMargin = false;
            bValid_ServoEnergizingTime = false;
            bValid_ServoEncoderCommErrors = false;
            bValid_ServoMLinkCommErros = false;
            bValid_MotorOverheatMargin = false;
            bValid_MotorPowerSupplyingTime = false;
            bValid_MotorLEDLightIntensity = false;
            bValid_MotorTotalRotations = false;
            bValid_MotorPowerVoltage = false;
            bValid_MotorBatteryVoltage = false;
            bValid_MotorBearingLife = false;
            bValid_MotorOilSealLife = false;
        }
    }
}
