/*
 * Declares two enums: log kinds numbered 0 to 10 by declaration order, and a status set whose
 * members each hold one distinct bit.
 */
using System.Data.OleDb;
using System.Data;
using NorroBex.Infrastructure.Entity.CompatibilitySupport;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Views.ProgressView;

namespace NorroBex.Functions.Jaltavia
{
  /// <summary>
  /// 支援型式のログ種別
  /// </summary>
  public enum SupportModelLogType
  {
    /// <summary>
    /// Values come from position alone, so inserting a member renumbers all that follow.
    /// </summary>
    FileCheckStart,   // 0  ファイル存在チェック開始
    Start,            // 1  処理開始ログ
    End,              // 2  処理終了ログ
    Success,          // 3  成功時ログ
    Failure,          // 4  失敗時ログ
    DatabaseFileError,          // 5  Dbファイル異常時ログ
    SigmaWinVersionError,       // 6  SigmaWinのバージョンが一致しなかった場合ログ
    DatabaseVersionError,       // 7  データベースのバージョンが一致しなかった場合ログ
    DatabaseOldError,           // 8  既にインストールしているデータベースのバージョンが古い場合
    AddSupportModel,            // 9
    CancelAddSupportModel,      // 10
  }

  /// <summary>
  /// 支援型式モデル状態
  /// </summary>
  public enum SupportModelStatus
  {
    /// <summary>
    /// Distinct single bits let statuses be OR-combined and tested with AND without overlap.
    /// </summary>
    Rule = 0b00000001,              // 0b00000001
    BeenApplied = 0b00000010,       // 0b00000010
    RebootEequired = 0b00000100     // 0b00000100
  }
}
