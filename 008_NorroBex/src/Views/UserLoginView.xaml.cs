/*
 * A WPF login control that resolves its view model from the Unity container, uses it as its
 * DataContext, and reports a resource title and an empty dock position to its host through
 * ISwView. Disposing it releases the view model once and clears the binding context.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using NorroBex.Properties;

namespace NorroBex.Views
{
    public partial class UserLoginView : UserControl, ISwView, IDisposable
    {
        private IUserLoginViewModel _viewModel;

        private bool _disposed;

        public UserLoginView(IUnityContainer container)
        {
            // The view model is set as DataContext before InitializeComponent, so XAML bindings
            // resolve against it as soon as they are created.
            _viewModel = container.Resolve<IUserLoginViewModel>();
            DataContext = _viewModel;

            InitializeComponent();
        }

        #region ISwView members
        public string Title => NorroBex.Properties.Resources.LoginViewTitle;

        object ISwView.DataContext { get => DataContext; set => DataContext = value; }

        public string DockPosition => "";
        #endregion ISwView members

        #region IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the view model is disposed at most once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // On the finalizer path (disposing false), the view model is left alone.
            if (disposing)
            {
                _viewModel.Dispose();
                _viewModel = null;

                DataContext = null;
            }
        }

        ~UserLoginView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable
    }
}
