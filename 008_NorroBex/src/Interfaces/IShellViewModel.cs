using System.Collections.Generic;

using NorroBex.Infrastructure.Events;

namespace NorroBex.Interfaces
{
  /// <summary>
  /// 画面ビューモデルインターフェイス
  /// </summary>
  public interface IShellViewModel
  {
    /// <summary>
    /// 循環依存回避用のShell画面のClosingチェック処理
    /// </summary>
    /// <returns>true:closeする、false:closeしない</returns>
    bool CheckClosing();

    /// <summary>
    /// データファイルを開く
    /// </summary>
    /// <param name="listFilepath">ファイル情報のリスト</param>
    void OpenDataFile( List<OpenProjectFileForViewerEventsArgs> listFilepath );

    /// <summary>
    /// タイトルを更新する
    /// </summary>
    void UpdateTitle();
  }
}
