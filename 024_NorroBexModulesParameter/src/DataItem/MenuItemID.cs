namespace NorroBex.Modules.Parameter.DataItem
{
  /// <summary>
  /// セルメニューの項目ID
  /// </summary>
  public enum MenuItemID : int
  {
    /// <summary>
    /// The ids are fixed ints, so a new item should get a new number rather than shift these.
    /// </summary>
    CellMenu_Copy = 0,   // コピー
    CellMenu_Paste = 1,  // 貼り付け
  }
}
