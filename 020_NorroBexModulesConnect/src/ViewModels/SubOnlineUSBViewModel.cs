using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect.DataItem;
using NorroBex.Modules.Connect.Events;
using NorroBex.Modules.Connect.Interfaces;

namespace NorroBex.Modules.Connect.ViewModels
{
    /// <summary>
    /// View model class for the USB user control in the Online window
    /// </summary>
    public class SubOnlineUSBViewModel : BindableBase, ISubViewInfo
    {
        /// <summary>
        /// UnityContainer object
        /// </summary>
        private IUnityContainer _container;
        /// <summary>
        /// EventAggregator object
        /// </summary>
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// IFunctionConnect object
        /// </summary>
        private IFunctionConnect _functionConnect;
        /// <summary>
        /// IResourceService object
        /// </summary>
        private IResourceService _resourceService;
        /// <summary>
        /// IMessageBoxService object
        /// </summary>
        private IMessageBoxService _messageBoxService;
        /// <summary>
        /// IComponentService object
        /// </summary>
        private IComponentService _componentService;

        /// <summary>String is NorroBex.Modules.Connect.Properties.Resources</summary>
        private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

        /// <summary>
        /// SubOnlineUSBViewModel object
        /// </summary>
        /// <param name="container">UnityContainer object</param>
        /// <param name="uc">UserControl object</param>
        public SubOnlineUSBViewModel(IUnityContainer container, UserControl uc)
        {
            // Store information to each variable
            this._container = container;
            // Each service is resolved here, so a missing Unity registration makes construction
            // throw rather than failing at first use.
            this._eventAggregator = container.Resolve<IEventAggregator>();
            this._functionConnect = container.Resolve<IFunctionConnect>();
            this._resourceService = container.Resolve<IResourceService>();
            this._messageBoxService = container.Resolve<IMessageBoxService>();
            this._componentService = container.Resolve<IComponentService>();

            // Hands the host the same control instance it passed in. The view model creates no
            // view of its own.
            this.View = uc;
        }

        /// <summary>
        /// Server view's interface acception
        /// </summary>
        public UserControl View { get; set; }

        #region Function
        /// <summary>
        /// Get the Online window's setting information, and display it on the window
        /// </summary>
        /// <returns>The setting information</returns>
        public List<ItemAdaptInfo> GetAdaptInfo()
        {
            // USB needs no connection settings, so this returns null rather than an empty list.
            // Callers must handle null.
            return null;
        }

        /// <summary>
        /// Get the Online window's setting information, and display it on the window
        /// </summary>
        /// <returns>The setting information</returns>
        public ItemNoAdaptInfo GetNoAdaptInfo()
        {
            // Null for the same reason: there are no USB settings to describe.
            return null;
        }

        /// <summary>
        /// Enable detail information when online-connect 
        /// </summary>
        /// <param name="onlineServoComponentID">online servo component id</param>
        public void FixOnlineSetting(uint onlineServoComponentID)
        {            
            // Not necessary.
        }

        /// <summary>
        /// Recover detail information when online-disconnect
        /// </summary> 
        /// <param name="componentInfo">component Info</param>
        public void RestoreOnlineSetting(ComponentInfo componentInfo)
        {
        }
        #endregion
    }

}
