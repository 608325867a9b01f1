/*
 * Holds the shared state and identifier tables for the auto-adjust view models. It has protected
 * fields for services taken from the Unity container, for the wizard data model and for the axis
 * component ID, plus enums that tie menu choices, condition screen numbers and program JOG
 * parameters to constants defined elsewhere. The class sets none of these fields itself, because
 * its constructor is empty, so a derived view model must fill them before using them.
 */
using System.Windows;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;


using NorroBex.Modules.Tuning.Models.AutoAdjust;

using NorroBex.Infrastructure.Interfaces;


namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    public class AutoAdjustBaseViewModel : BindableBase
    {
        /// <summary>
        /// The empty constructor leaves every protected field here null or zero until a derived
        /// class assigns it.
        /// </summary>
        protected IUnityContainer m_container;
        protected IResourceService m_resourceService;
        protected IFunctionServo m_functionServo;
        protected IMessageBoxService m_msgboxService;
        protected IErrorService m_errorService;
        protected IFunctionCompatible m_functionCompatible;
        protected IComponentService m_componentService;

        protected AutoAdjustWizardModel m_DataModel;
        protected uint m_AxisCompID;

        /// <summary>
        /// 自動調整メニュー（TuningCommon.MENU_ID_AUTOADJUST_～）
        /// </summary>
        public enum AjstMenu
        {
            onLine_AnyCommand = TuningCommon.MENU_ID_AUTOADJUST_WITH,
            onLine_AllCommand = TuningCommon.MENU_ID_AUTOADJUST_WITHOUT,
            onLine_OptionTune = TuningCommon.MENU_ID_AUTOADJUST_PRGJOB,
            onLine_All = TuningCommon.MENU_ID_AUTOADJUST_PRGJOB,
        }

        /// <summary>
        /// 条件画面の番号（TuningCommon.VIEW_ID_ADJUST_CONDITION_～）
        /// </summary>
        public enum OrderCommViewNo
        {
            onLine_AnyCommand = TuningCommon.VIEW_ID_ADJUST_CONDITION_WITH,
            onLine_AllCommand = TuningCommon.VIEW_ID_ADJUST_CONDITION_WITHOUT,
            onLine_OptionTune = TuningCommon.VIEW_ID_ADJUST_CONDITION_PRGJOB,
        }

        /// <summary>
        /// プログラムJOGパラメータの並び（YeConst.FormulaFunctionIDと同じ順）
        /// </summary>
        public enum OperationPatternIDNo
        {
            /// <summary>
            /// Each member takes its value from the matching formula function ID, so a member can
            /// be cast to or from that ID without a lookup table.
            /// </summary>
            MOVE = YeConst.FormulaFunctionID.MOV_DST,
            SPEED = YeConst.FormulaFunctionID.MOV_SPD,
            ACCELERATORTIME = YeConst.FormulaFunctionID.ACL_TIME,
            WAITTIME = YeConst.FormulaFunctionID.WAIT_TIME,
            JOGCOUNT = YeConst.FormulaFunctionID.JOG_COUNT,
            OPEPATTARN = YeConst.FormulaFunctionID.OPE_PTN,
        }

        public AutoAdjustBaseViewModel()
        {
        }
    }
}
