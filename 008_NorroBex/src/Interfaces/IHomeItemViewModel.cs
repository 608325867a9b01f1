using System.Windows;
using System.Windows.Input;

namespace NorroBex.Interfaces
{
  /// <summary>
  /// アイテムビューモデルインターフェイス
  /// </summary>
  public interface IHomeItemViewModel
  {
    /// <summary>
    /// アイテムIDを取得する
    /// </summary>
    string ItemId { get; set; }

    /// <summary>
    /// アイテム名を取得する
    /// </summary>
    string ItemName { get; set; }

    /// <summary>
    /// チェック状態かを取得する
    /// </summary>
    bool IsChecked { get; set; }
    
    /// <summary>
    /// マウスクリック時のコマンド呼び出し処理
    /// </summary>
    ICommand ItemClickCommand { get; set; }

    /// <summary>
    /// 表示状態
    /// </summary>
    Visibility IsVisiblity { get; set; }

    /// <summary>
    /// 破棄処理時にチェックイベントを解除する
    /// </summary>
    void Dispose();
  }
}
