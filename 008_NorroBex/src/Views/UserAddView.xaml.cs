/*
 * Resolves a view model from the Unity container and sets it as the data context before the XAML
 * loads. The view model's lifetime is tied to the view's disposal. The title comes from the
 * resources, the dock position is empty, and the ISwView data context passes straight through to
 * the element's own DataContext.
 */
using System;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

using NorroBex.Interfaces;

namespace NorroBex.Views
{
    /// <summary>
    /// Interaction logic for UserAddView.xaml
    /// </summary>
    public partial class UserAddView : ISwView, IUserAddView
    {
        private IUserAddViewModel _viewModel;

        public UserAddView(IUnityContainer container)
        {
            _viewModel = container.Resolve<IUserAddViewModel>();

            // This is set before InitializeComponent so that bindings declared in the XAML find
            // the view model when the markup loads.
            DataContext = _viewModel;

            InitializeComponent();
        }

        public string Title
        {
            get { return Properties.Resources.UserAddViewTitle; }
        }

        public string DockPosition
        {
            get { return ""; }
        }
        #region IDisposable Support
        bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set before anything is released, so a repeated Dispose call returns at
            // once and never disposes the view model twice.
            _disposed = true;

            if (disposing)
            {
                _viewModel.Dispose();
                _viewModel = null;
                DataContext = null;
            }
        }

        ~UserAddView()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region ISwView 명시적 인터페이스 멤버 구현

        object ISwView.DataContext
        {
            get { return DataContext; }

            set { DataContext = value; }
        }
        #endregion
    }
}
