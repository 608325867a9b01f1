/*
 * Hosts the ripple main screen. The constructor resolves the resource service, loads the
 * RIPPLE_TITLE string that Title returns, and then creates RippleMainViewModel with this view and
 * makes it the DataContext. The help properties only store what callers assign. Dispose releases
 * the view model once.
 */
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Ripple.ViewModels;

using System;
using System.Windows.Controls;
using NorroBex.Modules.Ripple.Interface;

namespace NorroBex.Modules.Ripple.Views
{
    public partial class RippleMainView : UserControl, ISwView, IHelpParameter, IDisposable
    {
        private string m_Title;
        /// <summary>
        /// Same base name as RippleCommon.RESOURCE_NAME, kept here as a separate literal.
        /// </summary>
        private readonly string m_ResxName = "NorroBex.Modules.Ripple.Properties.Resources";
        private readonly IResourceService m_ResourceService;
        private IRippleMainViewModel m_RmVm = null;

        private string _helpFileName = "";
        private string _helpIdName = "";
        private bool _nextFind = false;
        private bool disposedValue = false;

        public RippleMainView(IUnityContainer container)
        {
            // Must run before the title lookup below, which uses this service.
            m_ResourceService = container.Resolve<IResourceService>();

            InitializeComponent();

            m_Title = m_ResourceService.GetResourceString(m_ResxName, "RIPPLE_TITLE");
            // The view model receives this view, so the view is fully initialized before the view
            // model is created.
            m_RmVm = new RippleMainViewModel(container, this);
            this.DataContext = m_RmVm;
        }

        public string Title
        {
            get
            {
                return m_Title;
            }
        }

        public string DockPosition
        {
            get
            {
                // Always empty; no dock position is given.
                return "";
            }
        }

        public string HelpFileName
        {
            get
            {
                return _helpFileName;
            }

            set
            {
                _helpFileName = value;
            }
        }

        public string HelpIdName
        {
            get
            {
                return _helpIdName;
            }

            set
            {
                _helpIdName = value;
            }
        }

        public bool NextFind
        {
            get
            {
                return _nextFind;
            }

            set
            {
                _nextFind = value;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing the field after disposing means a later call finds null and skips
                    // the view model.
                    if (this.m_RmVm != null)
                    {
                        this.m_RmVm.Dispose();
                        this.m_RmVm = null;
                    }
                }
                // Set even when disposing is false, so any later call does nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
