/*
 * Hosts the display-language settings panel. The constructor builds its view model from the
 * container and the model list, and sets it as DataContext. Checking the option control disables
 * the language combo box and unchecking enables it again. Dispose releases the view model once and
 * clears the binding source; the finalizer only sets the disposed flag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using NorroBex.Functions.Jaltavia;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using NorroBex.ViewModels;

namespace NorroBex.Views
{
    /// <summary>
    /// DispLangSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class DispLangSettingView : UserControl, ISwView, IDisposable
    {

        #region Private Fields

        private IDispLangSettingViewModel _viewModel;
        private bool _disposed = false;

        #endregion


        #region Constructors

        /// <summary>
        /// コンストラクター
        /// </summary>
        public DispLangSettingView(IUnityContainer container, List<ItemIncDB> modelList)
        {
            // The view model is created directly rather than resolved, so the model list can be
            // passed to it.
            _viewModel = new DispLangSettingViewModel(container, modelList);
            // DataContext is set before InitializeComponent so XAML bindings resolve against the
            // view model as soon as they are created.
            this.DataContext = _viewModel;
            this.InitializeComponent();
        }

        #endregion


        #region Interface

        public string Title
        {
            get
            {
                return Properties.Resources.DispLangSettingTitle;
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


        #region IDispose

        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeat Dispose calls no-ops, so the view model is disposed at most
            // once.
            if (_disposed)
                return;

            _disposed = true;

            // Managed objects are touched only on an explicit Dispose; the finalizer path skips
            // them.
            if (disposing)
            {
                _viewModel.Dispose();
                _viewModel = null;
                this.DataContext = null;
            }
        }

        ~DispLangSettingView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Method

        /// <summary>
        /// OPTIONクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Option_Checked(object sender, RoutedEventArgs e)
        {
            // While the option is checked, the language cannot be picked manually.
            cbxLanguage.IsEnabled = false;
        }

        private void Option_Unchecked(object sender, RoutedEventArgs e)
        {
            cbxLanguage.IsEnabled = true;
        }

        #endregion


    }

}
