/*
 * Wraps one axis tab. The constructor builds a RippleAxisViewModel from the container, the axis
 * component ID and the main view model, and stores it as the DataContext. Dispose later releases
 * that view model once.
 */
using Microsoft.Practices.Unity;

using NorroBex.Modules.Ripple.ViewModels;

using System;
using System.Windows.Controls;
using NorroBex.Modules.Ripple.Interface;

namespace NorroBex.Modules.Ripple.Views
{
    public partial class RippleAxisView : UserControl, IDisposable
    {
        private bool disposedValue = false;

        public RippleAxisView(IUnityContainer container, uint axisCompId, IRippleMainViewModel mainVm)
        {
            InitializeComponent();
            // The view model is also handed this view. VM is only a typed window on DataContext,
            // so the view model is held in one place.
            this.VM = new RippleAxisViewModel(container, axisCompId, mainVm, this);
        }

        internal RippleAxisViewModel VM
        {
            get
            {
                // Returns null if DataContext holds anything else, and the null-conditional call
                // in Dispose allows for that.
                return this.DataContext as RippleAxisViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.VM?.Dispose();
                    this.VM = null;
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
