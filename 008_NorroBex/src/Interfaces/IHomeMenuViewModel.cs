using System.Windows.Input;

namespace NorroBex.Interfaces
{
  /// <summary>
  /// メニュービューモデルインターフェイス
  /// </summary>
  public interface IHomeMenuViewModel
  {
    #region プロパティ

    /// <summary>
    /// メニューIDを取得する
    /// </summary>
    string MenuId { get; set; }

    /// <summary>
    /// メニュー名を取得する
    /// </summary>
    string MenuName { get; set; }

    /// <summary>
    /// ステータス状態を取得する
    /// </summary>
    bool StatusLink { get; set; }

    /// <summary>
    /// メニュー選択時のコマンド呼び出し処理
    /// </summary>
    ICommand MenuClickCommand { get; set; }

    #endregion プロパティ

    #region メソッド
    /// <summary>
    /// 破棄処理時にチェックイベントを解除する
    /// </summary>
    void Dispose();

    /// <summary>
    /// メニュースタート時の処理を行う
    /// </summary>
    bool MenuStart();

    #endregion メソッド


  }
}
