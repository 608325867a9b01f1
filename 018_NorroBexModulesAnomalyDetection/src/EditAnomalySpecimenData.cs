/*
 * Mutable holder for one set of specimen-data settings; every array and structure field is created
 * with the object, so none starts null.
 */
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.AnomalyDetection
{
    /// <summary>
    /// 振動抑制モジュール計測設定情報構造体
    /// </summary>
    public class EditAnomalySpecimenData
    {   /// <summary>
        /// 入力状態情報構造体
        /// </summary>
        public int Data1Poins;

        /// <summary>出力状態情報構造体</summary>
        public int Data2Poins;

        /// <summary>Trace呼び出し</summary>
        public int TraceRegistSetting;
        /// <summary>
        /// Both target arrays have MAX_TRACE_DATA (4) slots, all zero until filled.
        /// </summary>
        public ushort[] SpecimenDataTarget_iotrace = new ushort[AnomalyDetectionCommon.MAX_TRACE_DATA];

        /// <summary>Trace呼び出し</summary>
        public ushort[] SpecimenDataTarget_trace = new ushort[AnomalyDetectionCommon.MAX_TRACE_DATA];

        /// <summary>
        /// Two settings structures are held side by side, one of them in the VER7 form.
        /// </summary>
        public EvlavanServoANOMALYDETECTSPECIMDATASETINFO SpecimenDataInfo = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
        public EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 SpecimenDataInfoFromVER7 = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();

    }
}
