using System.Windows;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;

using NorroBex.Infrastructure.CommonClass;

using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.AppCommon;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.UIComponent.Chart;
using NorroBex.UIComponent.Graph;


namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// Holds the container, resolved services, wizard data and axis ID that derived wizard pages
    /// share.
    /// </summary>
    public class AutoAdjustBaseViewModel : BindableBase
    {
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
        /// Sets no fields; each derived view model must assign the container, services and data
        /// model itself before using them.
        /// </summary>
        public AutoAdjustBaseViewModel()
        {
        }
    }
}
