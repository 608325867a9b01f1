namespace NorroBex.Modules.SigmaLinkII.Models
{
  /// <summary>
  /// ﾉｰﾄﾞｱﾄﾞﾚｽ情報
  /// </summary>
  public class NodeAddressItem
  {
    /// <summary>
    /// ｺﾝﾎﾟｰﾈﾝﾄID
    /// </summary>
    public uint ComponentID;

    /// <summary>
    /// ﾏｽﾀ番号
    /// </summary>
    public uint MasterNo;

    /// <summary>
    /// ﾉｰﾄﾞｱﾄﾞﾚｽ
    /// </summary>
    public uint NodeAddress;

    /// <summary>
    /// ﾉｰﾄﾞﾌｫｰﾏｯﾄ
    /// </summary>
    public uint NodeFormat;

    /// <summary>
    /// 新ﾉｰﾄﾞﾌｫｰﾏｯﾄ
    /// </summary>
    public uint NodeFormat_New;

    /// <summary>
    /// ﾊﾌﾞ種別（ﾀｲﾌﾟ番号）
    /// </summary>
    public int HubType;

    /// <summary>
    /// ﾉｰﾄﾞﾃﾞﾊﾞｲｽ情報
    /// </summary>
    public uint NodeDeviceType;
  }
}
