/*
 * Prism module for table editing. Initialize registers the view-model and model implementations
 * with Unity by interface. It then subscribes OpenViewer to the viewer-opening event with
 * keepSubscriberReferenceAlive set, so the subscription holds a strong reference. When that event
 * delivers a file path, OpenViewer asks the component service for a list of IDs. It runs the
 * table-edit view function with those IDs and the path only if the list is non-empty.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Events;
using NorroBex.Modules.TableEdit.Interface;
using NorroBex.Modules.TableEdit.Models;
using NorroBex.Modules.TableEdit.ViewModels;

namespace NorroBex.Modules.TableEdit
{
    /// <summary>
    /// Prism calls Initialize once on load; it registers types with Unity and subscribes the
    /// viewer-opening event, and puts nothing into a region, although a region manager is injected.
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

            // These registrations use no lifetime manager, so each Resolve creates a new instance.
            _container.RegisterType<ITableEditViewModel, TableEditViewModel>();
            _container.RegisterType<ITableEditViewerViewModel, TableEditViewerViewModel>();

            _container.RegisterType<ITableEditGridViewModel, TableEditGridViewModel>();
            _container.RegisterType<ITableEditMenuViewModel, TableEditMenuViewModel>();

            _container.RegisterType<IObservableTableEditModel, ObservableTableEditModel>();

            //テーブルファイルをビューアで開くイベント
            _container.Resolve<IEventAggregator>().GetEvent<TableEditEvents.AddTableEditViewerEvent>().Subscribe(OpenViewer, true);
        }

        /// <summary>
        /// テーブルファイルをビューアで開く（対象は接続中のサーボ）
        /// </summary>
        /// <param name="filePath">テーブルファイルのパス</param>
        private void OpenViewer(string filePath)
        {
            // If the list is empty, nothing runs and no error is reported.
            List<uint> servoIdList = _container.Resolve<IComponentService>().GetComponentList(uint.MaxValue);
            if (servoIdList.Count > 0)
            {
                _container.Resolve<IFunctionService>().FuncExecute(SigmaFuncExecuteID.TableEditView, servoIdList, filePath);
            }
        }
    }
}
