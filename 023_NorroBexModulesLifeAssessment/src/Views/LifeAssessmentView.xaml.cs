/*
 * Code-behind for the assessment view. It reads a localized window title, builds its own view
 * model with a reference to itself and makes that view model the DataContext. It gives the host a
 * title, help identifiers and a DataContext through ISwView and IHelpParameter. Disposing the view
 * disposes the view model and clears the binding.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.ViewModels;

using System;

using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

using
  Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;

namespace NorroBex.Modules.LifeAssessment.Views {
  /// <summary>
  /// LifeAssessmentView.xaml の相互作用ロジック
  /// </summary>
  public partial class LifeAssessmentView : UserControl, ISwView, IHelpParameter, IDisposable {
    private readonly IResourceService _resourceService;
    private readonly IUnityContainer _container;
    private readonly IRegionManager _regionManager;
    private LifeAssessment.Interface.ILifeAssessmentViewModel _LifeAssessmentViewModel;
    private string _helpFileName = "0171";
    private string _helpIdName = "ID10174";
    private string _Title;
    private bool _disposed;
    private bool _nextFind;

    public LifeAssessmentView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager) {
      InitializeComponent();
      this._resourceService = resourceService;
      this._container = container;
      this._regionManager = regionManager;
      // The title is read once here, and a later assignment to Title replaces it.
      this._Title = _resourceService.GetResourceString("NorroBex.Modules.LifeAssessment.Properties.Resources", "LIFEASSESSMENT_WINDOW_TITLE");
      // The view model is constructed directly with this view passed in, not resolved through the
      // container registration.
      this._LifeAssessmentViewModel = new LifeAssessmentViewModel(_container, _regionManager,this);
      this.DataContext = _LifeAssessmentViewModel;
      // These settings let the control take keyboard focus, which the Focus call in Grid_MouseDown
      // needs.
      this.Focusable = true;
      this.IsTabStop = true;
      this._disposed = false;
    }

    #region ISwView
    public string Title {
      get {
        return _Title;
      }
      set {
        _Title = value;
      }
    }

    public string DockPosition {
      get {
        // This always returns an empty string.
        return "";
      }
    }

    protected virtual void Dispose(bool disposing) {
      // Only the first call does any work, and the finalizer path skips the view model because
      // managed objects may already be finalized.
      if (_disposed)
        return;
      _disposed = true;
      if (disposing) {
        _LifeAssessmentViewModel.Dispose();
        _LifeAssessmentViewModel = null;
        DataContext = null;
      }
    }

    ~LifeAssessmentView() {
      Dispose(false);
    }

    public void Dispose() {
      Dispose(true);
      // The managed cleanup has already run, so the finalizer is not needed.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The explicit interface member forwards to the WPF DataContext, so the host and the bindings
    /// see the same object.
    /// </summary>
    object Infrastructure.Interfaces.ISwView.DataContext {
      get {
        return this.DataContext;
      }
      set {
        this.DataContext = value;
      }
    }
    #endregion

    #region IHelpParameter
    public string HelpFileName {
      get { return _helpFileName; }
      set { _helpFileName = value; }
    }
    public string HelpIdName {
      get { return _helpIdName; }
      set { _helpIdName = value; }
    }
    public bool NextFind {
      get { return _nextFind; }
      set { _nextFind = value; }
    }

    #endregion


    private void Grid_MouseDown(object sender, MouseButtonEventArgs e) {
      this.Focus();
    }
  }
}
