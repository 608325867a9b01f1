/*
 * Shows a WPF dialog bound to an AxisSelectViewModel held as its DataContext, hands the window to
 * that view model, and forwards each new combo box selection to it, while Dispose releases the
 * view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NorroBex.Modules.SigmaLinkII.DataItem;
using NorroBex.Modules.SigmaLinkII.ViewModels;

namespace NorroBex.Modules.SigmaLinkII
{
  /// <summary>
  /// AxisIDをｺﾝﾎﾞﾎﾞｯｸｽから選択するﾀﾞｲｱﾛｸﾞ
  /// </summary>
  public partial class AxisSelect : Window, IDisposable
  {
    /// <summary>
    /// ViewModel
    /// </summary>
    internal AxisSelectViewModel AxisVM
    {
      get { return DataContext as AxisSelectViewModel; }
      set { DataContext = value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="inputVM">ViewModel</param>
    public AxisSelect(AxisSelectViewModel inputVM)
    {
      // Assigned before InitializeComponent, so the bindings built from the XAML already see the
      // view model.
      AxisVM = inputVM;

      InitializeComponent();
      inputVM.ParentWindow = this;
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      if (AxisVM != null)
      {
        AxisVM.Dispose();
      }
      AxisVM = null;

    }

    /// <summary>
    /// Event:AxisIDｺﾝﾎﾞﾎﾞｯｸｽの選択が変更されたとき
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">e</param>
    private void cbxAxis_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (e.AddedItems.Count > 0)
      {
        // A change that only removes items is ignored, and an added item that is not an
        // ItemComboInfo reaches AxisChanged as null.
        ItemComboInfo addItem = e.AddedItems[0] as ItemComboInfo;
        AxisVM.AxisChanged(addItem);
      }
    }
  }
}
