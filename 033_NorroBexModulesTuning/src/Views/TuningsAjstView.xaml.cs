/*
 * Adjustment view for one axis. The constructor builds its view model from the container, the axis
 * ID and the owning main view, stores it as the data context, then loads the XAML. Dispose
 * releases that view model once and clears the data context.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Tuning.ViewModels;
using NorroBex.Modules.Tuning.DataItem;

namespace NorroBex.Modules.Tuning.Views
{
    /// <summary>
    /// Interaction logic for TuningsAjstView.xaml
    /// </summary>
    public partial class TuningsAjstView : UserControl,IDisposable
    {
        /// <summary>
        /// Reads and writes DataContext directly, so it is null whenever the data context is not a
        /// TuningsAjstViewModel.
        /// </summary>
        internal TuningsAjstViewModel VM
        {
            get
            {
                return DataContext as TuningsAjstViewModel;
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

                    // Runs at most once, because disposedValue blocks repeat calls; clearing VM
                    // also clears DataContext.
                    if (VM != null) VM.Dispose();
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

        public TuningsAjstView(IUnityContainer container, uint axisCompId,TuningMainView main)
        {
            VM = new TuningsAjstViewModel(container, axisCompId,main);
            //データコンテキストは、ウインドウ生成時に、一度だけ作るようにします。
            InitializeComponent();

        }
    }
}
