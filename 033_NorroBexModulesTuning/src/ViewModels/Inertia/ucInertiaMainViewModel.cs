/*
 * Backs the inertia main screen with four bool flags that the view binds to, and each flag raises
 * change notification through SetProperty. The constructor pulls the resource, servo, message box
 * and error services out of the Unity container and stores the axis ID, the wizard model and the
 * item object. SetInit then puts the flags into their starting state.
 */
using System.Windows;
using System;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;


using NorroBex.Modules.Tuning.Views.Inertia;
using NorroBex.Modules.Tuning.Models.Inertia;
using NorroBex.Modules.Tuning.DataItem;

using NorroBex.Infrastructure.Interfaces;


namespace NorroBex.Modules.Tuning.ViewModels.Inertia
{
    public class ucInertiaMainViewModel : InertiaBaseViewModel, IDisposable
    {
        private DataItem.ItemCom IC;
        #region < Property >
        private bool _IsAutoAjust;
        public bool IsAutoAjust
        {
            get { return _IsAutoAjust; }
            set { SetProperty(ref _IsAutoAjust, value); }
        }

        private bool _IsInertiaFunc;
        public bool IsInertiaFunc
        {
            get { return _IsInertiaFunc; }
            set { SetProperty(ref _IsInertiaFunc, value); }
        }

        private bool _IsOnlineEstimateParam;
        public bool IsOnlineEstimateParam
        {
            get { return _IsOnlineEstimateParam; }
            set { SetProperty(ref _IsOnlineEstimateParam, value); }
        }
        private bool _IsDirectEdit;
        public bool IsDirectEdit
        {
            get { return _IsDirectEdit; }
            set { SetProperty(ref _IsDirectEdit, value); }
        }
        #endregion
        public ucInertiaMainViewModel(IUnityContainer container
                                               , uint axisCompID
                                               ,InertiaWizardModel dataM, DataItem.ItemCom ic)
        {
            this.m_container = container;

            // Resolution happens once here, so the container must already have registrations for
            // all four interfaces; a missing one makes Resolve throw while the view model is being
            // built.
            this.m_resourceService = m_container.Resolve<IResourceService>();
            this.m_functionServo = m_container.Resolve<IFunctionServo>();
            this.m_msgboxService = m_container.Resolve<IMessageBoxService>();
            this.m_errorService = m_container.Resolve<IErrorService>(); 
            
            this.m_AxisCompID = axisCompID;

            this.m_DataModel = dataM;
            this.IC = ic;
        }
        public void SetInit()
        {
            // Exactly one flag ends up true, which picks auto-adjust as the starting option, and
            // the other three are cleared so their bindings see false.
            IsAutoAjust = true;
            IsInertiaFunc = false;
            IsOnlineEstimateParam = false;
            IsDirectEdit = false;
        }
        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Only records that disposal ran and releases nothing, so a second call does nothing.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        void IDisposable.Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
