/*
 * Hosts the version information panel. It resolves its view model from the Unity container, binds
 * it as DataContext and reports a title for the shell. Any selection in the version list is
 * cleared at once, so the list works as display only. Dispose frees the view model once and
 * detaches it from the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using NorroBex.Properties;

namespace NorroBex.Views
{
    /// <summary>
    /// VersionView.xaml の相互作用ロジック
    /// </summary>
    public partial class VersionView : UserControl, ISwView, IDisposable
    {

        #region Private Fields

        private IVersionViewModel _viewModel = default(IVersionViewModel);
        private bool _disposed = false;

        #endregion


        #region Constructors

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="unityContainer"></param>
        public VersionView(IUnityContainer unityContainer)
        {
            // Resolved from the container, so the registered IVersionViewModel implementation
            // decides what data is shown.
            _viewModel = unityContainer.Resolve<IVersionViewModel>();
            this.DataContext = _viewModel;
            this.InitializeComponent();
        }

        #endregion


        #region Interface

        public string Title
        {
            get
            {
                return Properties.Resources.VersionTitle;
            }
        }

        public string DockPosition
        {
            get
            {
                return "";
            }
        }

        #endregion


        #region Events

        private void lbVerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting the index to -1 clears the selection and raises SelectionChanged again; that
            // second call sets -1 again and changes nothing.
            this.lbVerList.SelectedIndex = -1;
        }

        #endregion


        #region IDispose

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls return early, so the view model's Dispose runs at most once.
            if (this._disposed)
                return;

            this._disposed = true;

            if (disposing)
            {
                this._viewModel.Dispose();
                this._viewModel = null;
                this.DataContext = null;
            }
        }

        ~VersionView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because resources were already released on the explicit
            // path.
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
