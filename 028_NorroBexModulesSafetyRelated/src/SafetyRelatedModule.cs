/*
 * Plugs the safety-related screens into a Prism application backed by Unity. Prism constructs the
 * module and then calls Initialize. The constructor looks up the function service and ties three
 * named regions to their views, so each view is created when its region appears. Initialize then
 * maps the window and view-model interfaces to concrete types so that later Resolve calls can
 * build them. These mappings are registered without a lifetime manager, so each Resolve yields a
 * new instance.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.ViewModels;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using NorroBex.Modules.SafetyRelated.Views;

namespace NorroBex.Modules.SafetyRelated
{
    /// <summary>
    /// Prism builds this module through the container, which supplies both constructor arguments.
    /// </summary>
    public class SafetyRelatedModule : IModule
    {
        #region フィールド

        /// <summary>
        /// 各管理コンポーネント群
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Taken from the container during construction, so IFunctionService must already be
        /// registered when this module is built.
        /// </summary>
        private readonly IFunctionService _funcCallService;
        /// <summary>
        /// Used only in the constructor, to attach the region views.
        /// </summary>
        private readonly IRegionManager _regionManager;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// モジュールクラスのコンストラクタ
        /// </summary>
        /// <param name="container"></param>
        /// <param name="regionManager"></param>
        public SafetyRelatedModule(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;

            // Resolve throws if no mapping for IFunctionService exists yet, because Unity cannot
            // construct an interface on its own.
            _funcCallService = _container.Resolve<IFunctionService>();

            _regionManager = regionManager;

            // Each view type is constructed when the region with this exact name is created, so
            // these strings must match the names the regions are created with.
            this._regionManager.RegisterViewWithRegion("EditParameterMenuRegion", typeof(EditParameterMenuView));
            this._regionManager.RegisterViewWithRegion("EditParameterGroupRegion", typeof(EditParameterGroupView));
            this._regionManager.RegisterViewWithRegion("EditParameterPageRegion", typeof(ParameterEditGridView));
        }
        #endregion

        #region メソッド

        /// <summary>
        /// インジェクション
        /// </summary>
        public void Initialize()
        {
            // View
            _container.RegisterType<ISetPasswordWindow, SetPasswordWindow>();

            // No lifetime manager is given, so every Resolve of these interfaces returns a fresh
            // window.
            _container.RegisterType<IResetWindow, ResetWindow>();

            _container.RegisterType<IResetPositionWindow, ResetPositionWindow>();

            _container.RegisterType<IInputPasswordWindow, InputPasswordWindow>();

            // エンコーダ
            _container.RegisterType<IEncoderResetWindow, EncoderResetWindow>();

            _container.RegisterType<IEncoderSetPasswordWindow, EncoderSetPasswordWindow>();

            _container.RegisterType<IEncoderEditParameterWindow, EncoderEditParameterWindow>();

            // Mapped to its own concrete type rather than an interface, so callers resolve it by
            // the class.
            _container.RegisterType<EncoderInputPasswordWindow, EncoderInputPasswordWindow>();

            // ViewModel

            _container.RegisterType<ISafetyRelatedMainMenuViewModel, SafetyRelatedMainMenuViewModel>();

            _container.RegisterType<ISetPasswordWindowViewModel, SetPasswordWindowViewModel>();

            _container.RegisterType<IResetWindowViewModel, ResetWindowViewModel>();

            _container.RegisterType<IResetPositionWindowViewModel, ResetPositionWindowViewModel>();

            _container.RegisterType<IInputPasswordWindowViewModel, InputPasswordWindowViewModel>();

            _container.RegisterType<IEncoderResetWindowViewModel, EncoderResetWindowViewModel>();

            _container.RegisterType<IEncoderSetPasswordWindowViewModel, EncoderSetPasswordWindowViewModel>();

            _container.RegisterType<IEncoderEditParameterWindowViewModel, EncoderEditParameterWindowViewModel>();

            _container.RegisterType<IEncoderInputPasswordWindowViewModel, EncoderInputPasswordWindowViewModel>();

            // Registration order among these calls does not matter; each call only adds a mapping
            // that is consulted at Resolve time.
            _container.RegisterType< IEditParameterMenuViewModel,EditParameterMenuViewModel>();

            _container.RegisterType<IEditParameterGroupViewModel, EditParameterGroupViewModel>();

            _container.RegisterType<IParameterEditGridViewModel, ParameterEditGridViewModel>();

            // The parameter model is registered the same way, so it is transient and not shared
            // between the objects that resolve it.
            _container.RegisterType<IObservableParameterModel, ObservableParameterModel>();

            _container.RegisterType<IConfirmationCommitViewModel, ConfirmationCommitViewModel>();

            _container.RegisterType<IConfirmationNonConformanceViewModel, ConfirmationNonConformanceViewModel>();

            _container.RegisterType<IConfirmationSaveContainerFileViewModel, ConfirmationSaveContainerFileViewModel>();

            _container.RegisterType<IContainerFileInfomationViewModel, ContainerFileInfomationViewModel>();

            _container.RegisterType<IResultParameterComparisonViewModel, ResultParameterComparisonViewModel>();

            _container.RegisterType<IResultParameterDisagreementComparisonViewModel, ResultParameterDisagreementComparisonViewModel>();

            // Types resolved before Initialize finishes cannot use these mappings, and a second
            // RegisterType for the same interface would replace the earlier mapping.
            _container.RegisterType<IConfirmationApplyViewModel, ConfirmationApplyViewModel>();
        }
        #endregion
    }
}
