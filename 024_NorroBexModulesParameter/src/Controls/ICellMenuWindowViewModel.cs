using System;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Controls
{
  /// <summary>
  /// セルメニューウィンドウのビューモデルのインターフェース
  /// </summary>
  internal interface ICellMenuWindowViewModel : IDisposable
  {
    /// <summary>
    /// クローズ済みフラグ
    /// </summary>
    bool ClosedFlag { get; set; }

    /// <summary>
    /// 表示セルの種類
    /// </summary>
    int DispCellType { get; set; }

    /// <summary>
    /// 読込みコマンド
    /// </summary>
    ICommand ReadCommand { get; set; }

    /// <summary>
    /// 書込みコマンド
    /// </summary>
    ICommand WriteCommand { get; set; }

    /// <summary>
    /// 列削除コマンド
    /// </summary>
    ICommand DelColCommand { get; set; }
  }
}
