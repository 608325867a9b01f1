/*
 * Hosts a WPF dialog whose DataContext is a NetworkReSetSelectViewModel: the constructor binds it,
 * loads the XAML and gives the view model this window, and Dispose releases it.
 */
using System;
using System.Windows;
using NorroBex.Modules.SigmaLinkII.ViewModels;

namespace NorroBex.Modules.SigmaLinkII
{
  /// <summary>
  /// SigmaLinkIIのﾈｯﾄﾜｰｸﾘｾｯﾄを行うためのﾀﾞｲｱﾛｸﾞ(View)
  /// </summary>
  public partial class NetworkReSetSelect : Window, IDisposable
  {
    /// <summary>
    /// ViewModel
    /// </summary>
    internal NetworkReSetSelectViewModel VM
    {
      get { return DataContext as NetworkReSetSelectViewModel; }
      set { DataContext = value; }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="inputVM">ViewModel</param>
    public NetworkReSetSelect(NetworkReSetSelectViewModel inputVM)
    {
      VM = inputVM;

      InitializeComponent();
      inputVM.ParentWindow = this;
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
      if (VM != null)
      {
        VM.Dispose();
      }
      // Once the DataContext is cleared, VM returns null, so a repeated Dispose does nothing.
      VM = null;

    }
  }
}
