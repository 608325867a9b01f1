/*
 * Main tuning view. The constructor creates the view model with the container, the resource
 * service and this view, reads the title from the tuning resources, and sets the view model as the
 * data context before the XAML loads. Dispose releases that view model once.
 */
using System;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.ViewModels;
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Views
{
    /// <summary>
    /// Interaction logic for TuningMainView.xaml
    /// </summary>
    public partial class TuningMainView : UserControl,NorroBex.Infrastructure.Interfaces.ISwView,IDisposable
    {
        private string _Title;
        public string DockPosition { get { return string.Empty; } }
        /// <summary>
        /// Read-only; fixed when the constructor looks up the TITLE_MAIN resource.
        /// </summary>
        public string Title { get { return _Title; } }

        private IResourceService _resourceService;

        #region IDisposable Support
        private bool disposedValue = false;
        /// <summary>
        /// Held in a field as well as in the data context, so Dispose can release it.
        /// </summary>
        private TuningMainViewModel m_MainVm;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (m_MainVm != null) m_MainVm.Dispose();
                    m_MainVm = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// The view model receives this view before InitializeComponent runs, so it must not rely
        /// on named XAML elements during its own construction.
        /// </summary>
        public TuningMainView(IUnityContainer container, IResourceService resourceService)
        {
            m_MainVm = new TuningMainViewModel(container, resourceService, this);
            _resourceService = resourceService;
            _Title = _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "TITLE_MAIN");

            //データコンテキストは、ウインドウ生成時に、一度だけ作るようにします。
            DataContext = m_MainVm;
            InitializeComponent();
        }
    }
}
