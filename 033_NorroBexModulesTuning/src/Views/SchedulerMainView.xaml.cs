/*
 * Scheduler screen whose view model is built from the container and the axisCompID list passed in,
 * and is kept only as the data context. Dispose releases that view model once and clears the data
 * context.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Tuning.ViewModels;
using NorroBex.Modules.Tuning.Converters;
using NorroBex.Modules.Tuning.Models;

namespace NorroBex.Modules.Tuning.Views
{
    /// <summary>
    /// Interaction logic for SchedulerMainView.xaml
    /// </summary>
    public partial class SchedulerMainView : UserControl,IDisposable
    {
        /// <summary>
        /// Backed by DataContext rather than a field, so it returns null whenever the data context
        /// holds anything else.
        /// </summary>
        internal SchedulerMainViewModel VM
        {
            get
            {
                return DataContext as SchedulerMainViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (VM != null) VM.Dispose();
                    // Setting VM to null also clears DataContext.
                    VM = null;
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
        /// Constructor
        /// </summary>
        /// <param name="container">ReferenceViewで使用している、UnityContainer</param>
        public SchedulerMainView(IUnityContainer container,List<uint> axisCompID)
        {
            // The view model is set before InitializeComponent, so bindings find it when the XAML
            // loads.
            VM = new SchedulerMainViewModel(container, axisCompID);
            InitializeComponent();
        }
    }
}
