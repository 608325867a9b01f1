/*
 * Registers the workspace views and view models with the Unity container when Prism initializes
 * the module, so the view constructors' Resolve calls can find their view models. The function
 * service is resolved once in the constructor and kept in a field.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Workspace.Interfaces;
using NorroBex.Modules.Workspace.ViewModels;
using NorroBex.Modules.Workspace.Views;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Workspace
{
    public class WorkspaceModule : IModule
    {
        private readonly IUnityContainer _container;
		private readonly IFunctionService _funcCallService;

		public WorkspaceModule(IUnityContainer container)
        {
            _container = container;
			_funcCallService = _container.Resolve<IFunctionService>();
		}

        public void Initialize()
        {

            // These registrations use no lifetime manager, so each Resolve builds a new instance.
            _container.RegisterType<IWorkspaceServoView, WorkspaceServoView>();
            _container.RegisterType<IWorkspaceAxisView, WorkspaceAxisView>();

            _container.RegisterType<IWorkspaceViewModel, WorkspaceViewModel>();
			_container.RegisterType<IWorkspaceServoViewModel, WorkspaceServoViewModel>();
			_container.RegisterType<IWorkspaceAxisViewModel, WorkspaceAxisViewModel>();
			
		}
	}
}
