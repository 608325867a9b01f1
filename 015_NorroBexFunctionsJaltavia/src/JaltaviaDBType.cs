namespace NorroBex.Functions.Jaltavia
{
  /// <summary>
  /// 対応機種DBの種別（DBFileInfo の db_type）
  /// 3 は対応機種単体、4～6 は構成機種（組み合わせ）を持つ合成DB。
  /// </summary>
  public enum JaltaviaDBType
  {
    DBTYPE_YDDB = 4,
    DBTYPE_YDKB = 5,
    DBTYPE_ACADB = 6,
  }
}
