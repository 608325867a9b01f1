/*
 * Code-behind for the panel view that exposes its DataContext as a typed panel view model, so
 * assigning PanelViewModel is what the XAML binds against.
 */
using System.Windows.Controls;
using System.Windows;

namespace NorroBex.Modules.LifeAssessment.Views {
  /// <summary>
  /// LifeAssessmentPanelView.xaml の相互作用ロジック
  /// </summary>
  public partial class LifeAssessmentPanelView : UserControl {
    public LifeAssessmentPanelView() {
      InitializeComponent();
    }

    #region
    public Interface.ILifeAssessmentPanelViewModel PanelViewModel {
      get {
        // The as cast returns null instead of throwing when the DataContext is unset or of another
        // type.
        return this.DataContext as Interface.ILifeAssessmentPanelViewModel;
      }
      set {
        this.DataContext = value;
      }
    }
    #endregion

  }
}
