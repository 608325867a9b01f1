/*
 * Adds to the partial ParameterDataModel a private uint enum of common parameter identifiers. The
 * values fall into three numbered blocks, each started by an explicit value.
 */
using System;
using NorroBex.Modules.Parameter.Interface;

namespace NorroBex.Modules.Parameter.Models
{
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region Enum
        /// <summary>共通パラメータ.</summary>
        private enum CommonParameter : uint
        {
            /// <summary>
            /// Members without a value count up by one from zero, so TorqueBaseUnit ends at 0x001A
            /// (26). Inserting or reordering a member here changes every value after it.
            /// </summary>
            EncoderType = 0x0000,
            MotorType,
            SemiClosedFullyClosedType,
            RatedSpeed,
            MaximumOutputSpeed,
            SpeedMultiplier,
            RatedTorque,
            MaximumOutputTorque,
            TorqueMultiplier,
            Resolution,
            ScalePitch,
            PulsesPerScalePitch,
            ElectronicGearRatioNumerator,
            ElectronicGearRatioDenominator,
            AbsoluteEncoderOriginOffset,
            MultiturnLimitSetting,
            LimitSetting,
            ForwardSoftwareLimit,
            ReverseSoftwareLimit,
            SpeedUnit,
            SpeedBaseUnit,
            PositionUnit,
            PositionBaseUnit,
            AccelerationUnit,
            AccelerationBaseUnit,
            TorqueUnit,
            TorqueBaseUnit,
            /// <summary>
            /// The explicit values step by two, from 0x0AC2 through 0x0ACC.
            /// </summary>
            SpeedLoopGain = 0x0AC2,
            SpeedLoopIntegralTimeConstant = 0x0AC4,
            PositionLoopGain = 0x0AC6,
            FeedforwardCompensation = 0x0AC8,
            PositionLoopIntegralTimeConstant = 0x0ACA,
            PositioningCompletedWidth = 0x0ACC,
            /// <summary>
            /// Implicit numbering resumes by one from 0x0ACC, which gives 0x0ACD here and 0x0ACE
            /// for the next member.
            /// </summary>
            NEARSignalWidth,
            ExponentialFunctionAccelDecelTimeConstant,
            /// <summary>
            /// This restarts at 0x0B04, and the 17 following members count up by one to
            /// IOBitEnabledDisabledInput at 0x0B15.
            /// </summary>
            MovementAverageTime = 0x0B04,
            FinalTravelDistanceForExternalPositioning,
            HomingApproachSpeed,
            HomingCreepSpeed,
            FinalTravelDistanceForHoming,
            MonitorSelection1,
            MonitorSelection2,
            MonitorSelectionForSELMON1CMN1,
            MonitorSelectionForSELMON2CMN2,
            OriginDetectionRange,
            ForwardTorqueLimit,
            ReverseTorqueLimit,
            ZeroSpeedetectionRange,
            SpeedCoincidenceSignalOutputWidth,
            ServoCommandControlFieldEnabledDisabled,
            ServoCommandStatusFieldEnabledDisabled,
            IOBitEnabledDisabledOutput,
            IOBitEnabledDisabledInput,
        }
        #endregion
    }
}
