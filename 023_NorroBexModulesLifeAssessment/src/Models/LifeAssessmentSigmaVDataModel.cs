/*
 * Holds the monitor items for one axis in SigmaV extension mode: fan, condenser, relay, DB relay
 * and two servo motor life values, each as an unsigned 16-bit reading. The base constructor runs
 * first with the event aggregator, container, component id and axis info. This constructor then
 * registers the items into _monitorDatas, keyed by item type. Unlike the SigmaX model, this list
 * does not depend on the axis's control type.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.DataItem;
using NorroBex.Modules.LifeAssessment.Interface;

namespace NorroBex.Modules.LifeAssessment.Models
{
    /// <summary>
    /// Life assessment monitor data model for Sigma-V.
    /// </summary>
    public class LifeAssessmentSigmaVDataModel : LifeAssessmentDataModel
    {
        public override LifeMonExtensionMode ExtensionMode
        {
            // Fixed value, whatever the axis info says.
            get { return LifeMonExtensionMode.SigmaV; }
        }

        public LifeAssessmentSigmaVDataModel(IEventAggregator eventAggregator, 
                                              IUnityContainer container, 
                                              uint axisComponentId,
                                              EvlavanServoAXIS_INFO axisInfo)
            : base(eventAggregator, container, axisComponentId, axisInfo)
        {
            // Registration happens here, once the base constructor has finished, so the six items
            // exist as soon as the object is built.
            RegisterMonitorDatas();
        }

        protected override void RegisterMonitorDatas()
        {
            _monitorDatas.Add(LifeMonitorItemType.FanLife,
                new LifeAssessmentUShortMonitorData(LifeMonitorItemType.FanLife));

            _monitorDatas.Add(LifeMonitorItemType.CondenserLife,
                new LifeAssessmentUShortMonitorData(LifeMonitorItemType.CondenserLife));

            _monitorDatas.Add(LifeMonitorItemType.RelayLife,
                new LifeAssessmentUShortMonitorData(LifeMonitorItemType.RelayLife));

            _monitorDatas.Add(LifeMonitorItemType.DBRelayLife,
                new LifeAssessmentUShortMonitorData(LifeMonitorItemType.DBRelayLife));

            _monitorDatas.Add(LifeMonitorItemType.ServoMotor1Life,
                new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoMotor1Life));

            _monitorDatas.Add(LifeMonitorItemType.ServoMotor2Life,
                new LifeAssessmentUShortMonitorData(LifeMonitorItemType.ServoMotor2Life));
        }
    }
}
