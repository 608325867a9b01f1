/*
 * Keeps a component ID and the component and servo services resolved from the Unity container, and
 * nests two plain settings classes describing parameter and servo-value display rows.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// 動作させるパラメータと動作させるサーボ値の判定モデル
    /// </summary>
    public class CheckParameterValueModel
    {
        /// <summary> IUnityContainerクラスのインスタンス </summary>
        private readonly IUnityContainer _Container;
        /// <summary> アンプ識別子 </summary>
        private readonly uint _ComponentId;
        /// <summary> IComponentServiceインタフェースのインスタンス </summary>
        private readonly IComponentService _ComponentService;
        /// <summary> IFunctionServoインタフェースのインスタンス </summary>
        private readonly IFunctionServo _FunctionServo;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">[in] IUnityContainer</param>
        /// <param name="componentId">[in] アンプ識別子</param>
        public CheckParameterValueModel(IUnityContainer container, uint componentId)
        {
            _Container = container;
            _ComponentId = componentId;
            // Resolve runs in the constructor, so both services must be registered in the
            // container before this model is created.
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = _Container.Resolve<IFunctionServo>();
        }
        /// <summary>
        /// 動作させるパラメータと動作させるサーボ値の判定用設定（動作設定.SPR[i],Del_Check[i]を参照）
        /// </summary>
        public class CheckParameterSetting
        {
            /// <summary>
            /// One entry per settings row; the array is set and read as a whole.
            /// </summary>
            public CheckParameterDataSetting[] DataSettings { set; get; }
        }

        public class CheckParameterDataSetting
        {
            public int CategoryNameId { set; get; }
            public string DispCategoryName { set; get; }
            public string DispUserConstant { set; get; }
            public string DispParameterName { set; get; }
            /// <summary>
            /// Held as text, like the display fields around it, not as a number.
            /// </summary>
            public string ServoVal { set; get; }
            public bool IsHorizontalAlignmentRight { set; get; }
        }
    }
}
