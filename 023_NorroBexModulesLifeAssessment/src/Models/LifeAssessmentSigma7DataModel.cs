/*
 * Specializes the life-assessment model for Sigma7 servos. It requests the Sigma7 extension mode
 * and, from the servo's off-line model list, determines whether the axis's servo carries the type
 * bit tested by IsConverter or the one tested by IsIntegratedServomotor. Both checks run in the
 * constructor after the base constructor has finished. RegisterMonitorDatas comes last because the
 * set of items it registers depends on _isConverter.
 */
#region "" class.

#region Using

using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.DataItem;
using NorroBex.Modules.LifeAssessment.Interface;

#endregion

namespace NorroBex.Modules.LifeAssessment.Models
{
    public class LifeAssessmentSigma7DataModel : LifeAssessmentDataModel
    {
        /// <summary>
        /// Both flags are computed once, in the constructor; they are exposed through IsCACP and
        /// IsSGD72.
        /// </summary>
        bool _isConverter;
        bool _isIntegratedServomotor;
        public override LifeMonExtensionMode ExtensionMode => LifeMonExtensionMode.Sigma7;
        public override bool IsCACP => _isConverter;
        public override bool IsSGD72 => _isIntegratedServomotor;

        public LifeAssessmentSigma7DataModel(IEventAggregator eventAggregator, IUnityContainer container, uint axisComponentId, EvlavanServoAXIS_INFO axisInfo)
            : base(eventAggregator, container, axisComponentId, axisInfo)
        {
            _isConverter = IsConverter();
            _isIntegratedServomotor = IsIntegratedServomotor();
            // Must follow IsConverter, because the items registered depend on _isConverter.
            RegisterMonitorDatas();
        }

        /// <summary>
        /// The converter case registers 4 items. The other case registers 6 items, adding
        /// DBRelayLife and MotorEnv. The life items among them are refreshed only on initial reads.
        /// </summary>
        protected override void RegisterMonitorDatas()
        {
            if (_isConverter)
            {
                _monitorDatas.Add(LifeMonitorItemType.ServoEnv, new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoEnv));
                _monitorDatas.Add(LifeMonitorItemType.FanLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.FanLife));
                _monitorDatas.Add(LifeMonitorItemType.CondenserLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.CondenserLife));
                _monitorDatas.Add(LifeMonitorItemType.RelayLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.RelayLife));
            }
            else
            {
                _monitorDatas.Add(LifeMonitorItemType.ServoEnv, new LifeAssessmentShortMonitorData(LifeMonitorItemType.ServoEnv));
                _monitorDatas.Add(LifeMonitorItemType.FanLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.FanLife));
                _monitorDatas.Add(LifeMonitorItemType.CondenserLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.CondenserLife));
                _monitorDatas.Add(LifeMonitorItemType.RelayLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.RelayLife));
                _monitorDatas.Add(LifeMonitorItemType.DBRelayLife, new LifeAssessmentUShortMonitorData(LifeMonitorItemType.DBRelayLife));
                _monitorDatas.Add(LifeMonitorItemType.MotorEnv, new LifeAssessmentShortMonitorData(LifeMonitorItemType.MotorEnv));
            }
        }

        bool IsConverter()
        {
            ushort servoSwitchIfModelNum = 0;
            // The count query must return 1. With a count of 0, the array is empty, the search
            // loop is skipped and the method returns false.
            var ret = _functionServo.YeGetOffServopackInfoNumberIF(ref servoSwitchIfModelNum);

            if (1 == ret)
            {
                // The array is filled with new entries before it is passed to
                // YeGetOffServopackInfoIF.
                EvlavanServoOFF_MODEL_INFO[] infos = new EvlavanServoOFF_MODEL_INFO[servoSwitchIfModelNum];
                for (ushort i = 0; i < servoSwitchIfModelNum; i++)
                {
                    infos[i] = new EvlavanServoOFF_MODEL_INFO();
                }

                ret = _functionServo.YeGetOffServopackInfoIF(ref infos);
                if (1 != ret)
                {
                    return false;
                }

                for (ushort i = 0; i < servoSwitchIfModelNum; i++)
                {
                    // The first entry whose servo ID matches the axis's servo decides the result.
                    // If no entry matches, the method returns false.
                    if (infos[i].lServoID == _axisInfo.servo) // サーボIDが一緒
                    {
                        // Only bit 16 of nType is tested. For example, nType 48 gives 48 & 16 =
                        // 16, so the result is true; nType 32 gives 0, so the loop breaks and the
                        // result is false.
                        if ((infos[i].nType & 16) == 0) // type指定なし
                        {
                            break;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search as IsConverter, but it tests bit 32 of the matching entry. Any failed call
        /// returns false.
        /// </summary>
        bool IsIntegratedServomotor()
        {
            ushort servoSwitchIfModelNum = 0;
            var ret = _functionServo.YeGetOffServopackInfoNumberIF(ref servoSwitchIfModelNum);

            if (1 == ret)
            {
                EvlavanServoOFF_MODEL_INFO[] infos = new EvlavanServoOFF_MODEL_INFO[servoSwitchIfModelNum];
                for (ushort i = 0; i < servoSwitchIfModelNum; i++)
                {
                    infos[i] = new EvlavanServoOFF_MODEL_INFO();
                }

                ret = _functionServo.YeGetOffServopackInfoIF(ref infos);
                if (1 != ret)
                {
                    return false;
                }

                for (ushort i = 0; i < servoSwitchIfModelNum; i++)
                {
                    if (infos[i].lServoID == _axisInfo.servo) // サーボIDが一緒
                    {
                        // For example, nType 48 gives 48 & 32 = 32, so the result is true; nType
                        // 16 gives 0, so the loop breaks and the result is false.
                        if ((infos[i].nType & 32) == 0) // type指定なし
                        {
                            break;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
#endregion //" class."
