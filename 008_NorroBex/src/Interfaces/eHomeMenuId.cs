namespace NorroBex.Interfaces
{
  /// <summary>
  /// HOMEメニュー定義
  /// </summary>
  public enum eHomeMenuId : uint
  {
    /// <summary> Online </summary>
    Online = 0,
    /// <summary> Offline </summary>
    Offline,
    /// <summary> Open Project </summary>
    OpenProject,
    /// <summary> Open Data </summary>
    OpenData,
    /// <summary> Save </summary>
    Save,
    /// <summary> Save As </summary>
    SaveAs,
    /// <summary> Help </summary>
    Help,
    /// <summary> ServoManual </summary>
    ServoManual,
    /// <summary> LangSetting </summary>
    LangSetting,
    /// <summary>SWD Add</summary>
    SWDAdd,
    /// <summary> Version </summary>
    Version,
    /// <summary> SupportModel </summary>
    SupportModel,

    /// <summary> Undefined </summary>
    UNDEF = 0xFFFF,
  }
}
