namespace NorroBex.Models
{
  /// <summary>
  /// メニュータイプ
  /// </summary>
  public enum eMenuType : uint
  {
    /// <summary> 不明 </summary>
    Unknown = 0,
    /// <summary> HOME(開始)イベント </summary>
    HomeEventStartType,
    /// <summary> HOME(保存)イベント </summary>
    HomeEventSaveType,
    /// <summary> HOME(アドイン)イベント </summary>
    HomeEventAddInType,
    /// <summary> [機能]メニュー </summary>
    FunctionService,
    /// <summary> [起動]メニュー </summary>
    LaunchService,
    /// <summary> [HOME]メニュー(仕向先管理機能) </summary>
    HomeEventSupportModel,
  }
}
