using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Ripple.Views;

namespace NorroBex.Modules.Ripple
{
    /// <summary>
    /// Prism module entry. The main view is opened by FuncCallService; the axis tabs, dialogs and
    /// data models are built by the main view model.
    /// </summary>
    public class RippleModule : IModule
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        public RippleModule(IUnityContainer container, IRegionManager regionManager)
        {
            _regionManager = regionManager;
            _container = container;
        }

        public void Initialize()
        {
            // FuncCallServiceの機能テーブルの型名でメインビューを登録（開くたびに新規生成）
            _container.RegisterType<object, RippleMainView>(typeof(RippleMainView).FullName);
        }
    }
}
