/*
 * Code-behind for the master-axis selection child screen, used as an IAxisSelectionSubView. Its
 * ViewModel is held in DataContext. Dispose disposes that ViewModel, which unsubscribes its
 * events, and then clears the reference.
 */
using System;
using System.Windows.Controls;
using NorroBex.Modules.SystemTuning.Interfaces;

namespace NorroBex.Modules.SystemTuning.Controls {
  /// <summary>
  /// 「マスター軸選択画面(子画面)」のコードビハインド。
  /// </summary>
  public partial class ucMasterAxisSelectionView : UserControl, IAxisSelectionSubView, IDisposable {
    #region 初期化

    /// <summary>
    /// New
    /// Viewクラスのインスタンスを初期化する。
    /// </summary>
    public ucMasterAxisSelectionView() {
      InitializeComponent();
    }

    #endregion 初期化

    #region プロパティ

    /// <summary>
    /// ViewModelを取得する
    /// </summary>
    internal ucMasterAxisSelectionViewModel MasterAxisSelectionVM{

      get { return this.DataContext as ucMasterAxisSelectionViewModel; }
      set { this.DataContext = value; }
    }

    #endregion プロパティ

    #region パブリックメソッド

    /// <summary>
    /// Viewクラスのリソースを解放する。
    /// </summary>
    public void Dispose() {
      // DataContext may be unset or hold another type, so the cast can yield null.
      if (this.MasterAxisSelectionVM != null) {
        this.MasterAxisSelectionVM.Dispose();
      }
      this.MasterAxisSelectionVM = null;
    }

    #endregion パブリックメソッド
  }
}
