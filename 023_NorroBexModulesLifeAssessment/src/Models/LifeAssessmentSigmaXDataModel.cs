/*
 * Holds the monitor items for one axis in SigmaX extension mode, where the set of items depends on
 * control-type bits in the axis info. IsLinearMotor and IsDDMotor test bits of
 * _axisInfo.sv_control_type. RegisterMonitorDatas, called from the constructor, uses them to
 * choose one of three lists: 13 items for a linear motor, 11 for a DD motor and 17 for any other
 * motor. Each item is stored in _monitorDatas under its LifeMonitorItemType. Its data class
 * matches the value width: signed 16-bit for environment, margin and voltage items, unsigned
 * 32-bit for times and rotations, and unsigned 16-bit for error counts and life values.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.DataItem;
using NorroBex.Modules.LifeAssessment.Interface;

namespace NorroBex.Modules.LifeAssessment.Models
{
    /// <summary>
    /// Life assessment monitor data model for Sigma-X.
    /// </summary>
    public class LifeAssessmentSigmaXDataModel : LifeAssessmentDataModel
    {
        public override LifeMonExtensionMode ExtensionMode
        {
            // Always SigmaX, whichever control-type bits are set.
            get { return LifeMonExtensionMode.SigmaX; }
        }

        public override bool IsLinearMotor
        {
            // Tests bit 10 (mask 0x400) of sv_control_type. For example, 0x00000400 and 0x00000C00
            // both give true, and 0x00000800 gives false. This overrides the base property, so
            // ObservableLifeAssessmentModel.IsLinearMotor reports this result.
            get { return (_axisInfo.sv_control_type & 0x00000400) != 0; }
        }

        public override bool IsDDMotor
        {
            // Tests bit 11 (mask 0x800). When bit 10 is also set, both properties report true, but
            // registration treats that axis as linear.
            get { return (_axisInfo.sv_control_type & 0x00000800) != 0; }
        }

        public LifeAssessmentSigmaXDataModel(IEventAggregator eventAggregator, 
                                              IUnityContainer container, 
                                              uint axisComponentId,
                                              EvlavanServoAXIS_INFO axisInfo)
            : base(eventAggregator, container, axisComponentId, axisInfo)
        {
            // The motor-type checks inside registration read _axisInfo as it stands after the base
            // constructor has taken the axis info.
            RegisterMonitorDatas();
        }

        protected override void RegisterMonitorDatas()
        {
            // The linear test comes first, so an axis with both bits set gets the linear list. An
            // axis with neither bit set falls through to the last branch.
            if (IsLinearMotor)
            {
                // Every branch starts with the same 11 items in the same order: servo environment,
                // servo overheat margin, energizing time, the two communication error counters,
                // the four component life values, motor environment and motor overheat margin.
                _monitorDatas.Add(LifeMonitorItemType.ServoEnv,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoEnv));

                _monitorDatas.Add(LifeMonitorItemType.ServoOverheatMargin,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoOverheatMargin));

                // Energizing time is held as an unsigned 32-bit value, while the neighbouring
                // counters and life values are unsigned 16-bit.
                _monitorDatas.Add(LifeMonitorItemType.ServoEnergizingTime,
                    new LifeAssessmentUInt32MonitorData(LifeMonitorItemType.ServoEnergizingTime));

                _monitorDatas.Add(LifeMonitorItemType.ServoEncoderCommErrors,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoEncoderCommErrors));

                _monitorDatas.Add(LifeMonitorItemType.ServoMLinkCommErros,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoMLinkCommErros));

                _monitorDatas.Add(LifeMonitorItemType.FanLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.FanLife));

                _monitorDatas.Add(LifeMonitorItemType.CondenserLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.CondenserLife));

                _monitorDatas.Add(LifeMonitorItemType.RelayLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.RelayLife));

                _monitorDatas.Add(LifeMonitorItemType.DBRelayLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.DBRelayLife));

                _monitorDatas.Add(LifeMonitorItemType.MotorEnv,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorEnv));

                _monitorDatas.Add(LifeMonitorItemType.MotorOverheatMargin,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorOverheatMargin));

                // The linear list adds motor power supplying time and motor power voltage to the
                // shared 11, giving 13. It leaves out total rotations, battery voltage, bearing
                // life and oil seal life, which the general branch includes.
                _monitorDatas.Add(LifeMonitorItemType.MotorPowerSupplyingTime,
                    new LifeAssessmentUInt32MonitorData(LifeMonitorItemType.MotorPowerSupplyingTime));

                _monitorDatas.Add(LifeMonitorItemType.MotorPowerVoltage,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorPowerVoltage));
            }
            else if (IsDDMotor)
            {
                // The DD list stops at the shared 11 items, with no motor power, rotation,
                // battery, bearing or oil seal entries.
                _monitorDatas.Add(LifeMonitorItemType.ServoEnv,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoEnv));

                _monitorDatas.Add(LifeMonitorItemType.ServoOverheatMargin,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoOverheatMargin));

                _monitorDatas.Add(LifeMonitorItemType.ServoEnergizingTime,
                    new LifeAssessmentUInt32MonitorData(LifeMonitorItemType.ServoEnergizingTime));

                _monitorDatas.Add(LifeMonitorItemType.ServoEncoderCommErrors,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoEncoderCommErrors));

                _monitorDatas.Add(LifeMonitorItemType.ServoMLinkCommErros,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoMLinkCommErros));

                _monitorDatas.Add(LifeMonitorItemType.FanLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.FanLife));

                _monitorDatas.Add(LifeMonitorItemType.CondenserLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.CondenserLife));

                _monitorDatas.Add(LifeMonitorItemType.RelayLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.RelayLife));

                _monitorDatas.Add(LifeMonitorItemType.DBRelayLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.DBRelayLife));

                _monitorDatas.Add(LifeMonitorItemType.MotorEnv,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorEnv));

                _monitorDatas.Add(LifeMonitorItemType.MotorOverheatMargin,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorOverheatMargin));
            }
            else
            {
                // The general branch registers the shared 11 items followed by six motor items, 17
                // in all.
                _monitorDatas.Add(LifeMonitorItemType.ServoEnv,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoEnv));

                _monitorDatas.Add(LifeMonitorItemType.ServoOverheatMargin,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoOverheatMargin));

                _monitorDatas.Add(LifeMonitorItemType.ServoEnergizingTime,
                    new LifeAssessmentUInt32MonitorData(LifeMonitorItemType.ServoEnergizingTime));

                _monitorDatas.Add(LifeMonitorItemType.ServoEncoderCommErrors,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoEncoderCommErrors));

                _monitorDatas.Add(LifeMonitorItemType.ServoMLinkCommErros,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoMLinkCommErros));

                _monitorDatas.Add(LifeMonitorItemType.FanLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.FanLife));

                _monitorDatas.Add(LifeMonitorItemType.CondenserLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.CondenserLife));

                _monitorDatas.Add(LifeMonitorItemType.RelayLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.RelayLife));

                _monitorDatas.Add(LifeMonitorItemType.DBRelayLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.DBRelayLife));

                _monitorDatas.Add(LifeMonitorItemType.MotorEnv,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorEnv));

                _monitorDatas.Add(LifeMonitorItemType.MotorOverheatMargin,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorOverheatMargin));

                // Power supplying time and total rotations are unsigned 32-bit values, like the
                // servo energizing time.
                _monitorDatas.Add(LifeMonitorItemType.MotorPowerSupplyingTime,
                    new LifeAssessmentUInt32MonitorData(LifeMonitorItemType.MotorPowerSupplyingTime));

                _monitorDatas.Add(LifeMonitorItemType.MotorTotalRotations,
                    new LifeAssessmentUInt32MonitorData(LifeMonitorItemType.MotorTotalRotations));

                _monitorDatas.Add(LifeMonitorItemType.MotorPowerVoltage,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorPowerVoltage));

                // Battery voltage is signed 16-bit, matching the power voltage item before it.
                _monitorDatas.Add(LifeMonitorItemType.MotorBatteryVoltage,
                    new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorBatteryVoltage));

                // Bearing life and oil seal life close the list as unsigned 16-bit values, like
                // the other life items.
                _monitorDatas.Add(LifeMonitorItemType.MotorBearingLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.MotorBearingLife));

                _monitorDatas.Add(LifeMonitorItemType.MotorOilSealLife,
                    new LifeAssessmentUShortMonitorData(LifeMonitorItemType.MotorOilSealLife));
            }
        }
    }
}
