/*
 * Resets the safety encoder of one component: the constructor turns the component's axis index
 * into a ushort axis number and binds a WriteParameterModelSafetyEncoder to it, and ResetEncoder
 * passes an unsafe address to that model's WriteInit.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using System;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;

namespace NorroBex.Modules.SafetyRelated.Models
{
    public class EncoderResetWindowModel
    {
        public enum Result
        {
            OK = 0,
            Exception = 1,
        }

        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IResourceService _ResourceService;
        private WriteParameterModelSafetyEncoder _Model;
        private uint _ComponentId;
        private ushort _AxisNumber;

        public EncoderResetWindowModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
            var axisIndex = _ComponentService.GetComponent(_ComponentId).GetAxisIndex();
            _AxisNumber = (ushort)axisIndex;
            _Model = new WriteParameterModelSafetyEncoder(_FunctionServo, _AxisNumber);
        }

        /// <summary>
        /// Returns OK when WriteInit succeeds and otherwise the model's error code unchanged, with
        /// no further handling here.
        /// </summary>
        public WriteParameterResult ResetEncoder(uint unsafeAddress)
        {
            var ret = WriteParameterResult.OK;
            ret = _Model.WriteInit(unsafeAddress);
            if (ret != WriteParameterResult.OK)
            {
                return ret;
            }

            return WriteParameterResult.OK;
        }
    }
}
