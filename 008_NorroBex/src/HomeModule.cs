/*
 * Prism module that, when Initialize is called, registers the home screen's views and view models
 * in the shared Unity container. Views reached by region navigation are registered as object under
 * string names, the rest under their interfaces; without a lifetime manager Unity creates a new
 * instance on every resolve.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using NorroBex.Interfaces;
using NorroBex.ViewModels;
using NorroBex.Views;

namespace NorroBex
{
    /// <summary>
    /// ホームモジュール
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1202", Justification = "規則的にはOKだが横一列にコンストラクタとInitializeを置きたいので")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Serviceの登録に必要")]
    internal class HomeModule : IModule
    {
        private readonly IUnityContainer _container;

        public HomeModule(IUnityContainer container)
        {
            // Supplied by Unity when the module is created; Initialize registers into this same
            // container.
            this._container = container;
        }
        public void Initialize()
        {
            this._container.RegisterType<IHomeItemView, HomeItemView>();
            this._container.RegisterType<IHomeMenuView, HomeMenuView>();
            // Registered as object under a name so Prism navigation can resolve the view by its
            // name string, such as "UserSettingView".
            this._container.RegisterType<object, UserSettingView>("UserSettingView");
            this._container.RegisterType<object, UserAddView>("UserAddView");

            // View models are registered by interface only, so views or other classes that take
            // these interfaces get a new instance each time.
            this._container.RegisterType<IHomeViewModel, HomeViewModel>();
            this._container.RegisterType<IHomeItemViewModel, HomeItemViewModel>();
            this._container.RegisterType<IHomeMenuViewModel, HomeMenuViewModel>();
            this._container.RegisterType<IVersionViewModel, VersionViewModel>();
            this._container.RegisterType<ILangSettingViewModel, LangSettingViewModel>();
            this._container.RegisterType<ISupportModelViewModel, SupportModelViewModel>();
            this._container.RegisterType<IUserLoginViewModel, UserLoginViewModel>();
            this._container.RegisterType<IUserSettingViewModel, UserSettingViewModel>();
            this._container.RegisterType<IUserAddViewModel, UserAddViewModel>();
        }
    }
}
