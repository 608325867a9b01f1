/*
 * Dockable trace screen: it reads its title from the module resources, resolves a new main view
 * model from the container as its DataContext, and disposes that view model once when it is itself
 * disposed.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.ViewModels;

namespace NorroBex.Modules.Trace.Views
{
    /// <summary>
    /// 波形トレース画面
    /// </summary>
    public partial class TraceMainView : UserControl, ISwView, IDisposable
    {
        private readonly string _Title;
        private TraceMainViewModel _vm;

        public TraceMainView(IUnityContainer container, IResourceService resourceService)
        {
            InitializeComponent();
            _Title = resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, "MA_TITLE");
            _vm = container.Resolve<TraceMainViewModel>();
            DataContext = _vm;
        }

        public string Title
        {
            get { return _Title; }
        }

        public string DockPosition
        {
            // No dock position is given; an empty string is returned.
            get { return ""; }
        }

        public void Dispose()
        {
            // The null check and the clearing make repeated Dispose calls do nothing, and clearing
            // DataContext detaches bindings from the disposed view model.
            if (_vm != null)
            {
                _vm.Dispose();
                _vm = null;
                DataContext = null;
            }
        }
    }
}
