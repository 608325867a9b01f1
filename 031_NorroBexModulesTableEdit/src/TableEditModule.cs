using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.Models;
using NorroBex.Modules.TableEdit.ViewModels;

namespace NorroBex.Modules.TableEdit
{
    /// <summary>
    /// Prism calls Initialize once on load; it only registers types with Unity and puts nothing
    /// into a region, although a region manager is injected.
    /// </summary>
    class TableEditModule : IModule
    {
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;

        public TableEditModule(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        //モジュールの初期化メソッド
        public void Initialize()
        {

            // RegisterType without a lifetime manager is transient in Unity, so each resolve of
            // these interfaces builds a new instance.
            _container.RegisterType<ITableEditViewModel, TableEditViewModel>();
            _container.RegisterType<ITableEditViewerViewModel, TableEditViewerViewModel>();

            _container.RegisterType<ITableEditGridViewModel, TableEditGridViewModel>();
            _container.RegisterType<ITableEditMenuViewModel, TableEditMenuViewModel>();

            _container.RegisterType<IObservableTableEditModel, ObservableTableEditModel>();
        }
    }
}
