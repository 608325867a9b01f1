using System;

namespace NorroBex.Interfaces
{
  /// <summary>
  /// 仕向先管理画面ビューモデルインターフェイス
  /// </summary>
  internal interface ISupportModelViewModel : IDisposable
  {
    /// <summary>
    /// 終了時の処理
    /// </summary>
    void DispEndMessage();
  }
}
