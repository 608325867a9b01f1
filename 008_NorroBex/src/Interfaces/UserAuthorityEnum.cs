namespace NorroBex.Interfaces
{
  /// <summary>
  /// ユーザ権限（ユーザ情報DBの authority の値）
  /// </summary>
  public enum UserAuthorityEnum
  {
    /// <summary> 開発者ユーザ </summary>
    DEVELOPER = 0,
    /// <summary> 管理者ユーザ </summary>
    ADMINISTRATOR = 1,
  }
}
