using System;
using NorroBex.Modules.SigmaLinkII.DataItem;

namespace NorroBex.Modules.SigmaLinkII
{
  /// <summary>
  /// ﾌﾟﾛｼﾞｪｸﾄ内で共通で使用する定数
  /// </summary>
  internal static class SigmaLinkIICommon
  {
    /// <summary>
    /// 正常
    /// </summary>
    public const long YE_OK = 1L;

    /// <summary>
    /// ｿﾌﾄｳｪｱ内部ｴﾗｰ
    /// </summary>
    public const long YE_NG = -1L;

    /// <summary>
    /// APIｴﾗｰ
    /// </summary>
    public const long YE_API_ERROR = -2L;

    /// <summary>
    /// ｷｬﾝｾﾙ
    /// </summary>
    public const long YE_CANCEL = -3L;

    /// <summary>
    /// ﾒﾆｭｰID範囲
    /// </summary>
    public const ushort SVIDRANGE1 = 36150;

    /// <summary>
    /// SigmaLinkIIﾒﾆｭｰのID
    /// </summary>
    public const ushort IDM_SIGMA_SIGMALINKII = 36241;

    /// <summary>
    /// 共通文字列リソースのリソース名
    /// </summary>
    public const string RESOURCE_NAME = "NorroBex.Modules.SigmaLinkII.Properties.Resources";

    /// <summary>
    /// 共通文字列リソースのリソース名(ｲﾝﾌﾗ)
    /// </summary>
    public const string INFRA_RESOURCE_NAME = "NorroBex.Infrastructure.Properties.Resources";

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ ｺﾝﾌｨｸﾞﾚｼｮﾝ要求
    /// </summary>
    public const uint CONFIG_REQUEST = 0x0001;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ ｺﾝﾌｨｸﾞﾚｼｮﾝ実行中
    /// </summary>
    public const uint CONFIG_ACTIVE = 0x0002;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ SaveCommand要求
    /// </summary>
    public const uint SAVE_REQUEST = 0x0001;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ SaveCommand要求 ViewとModelの消去
    /// </summary>
    public const uint SAVE_DISPOSE = 0x0002;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ フォーマットの互換性
    /// </summary>
    public const uint FORMAT_COMPATIBLE = 0x00000000;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ フォーマットのｴﾝｺｰﾀﾞ
    /// </summary>
    public const uint FORMAT_ENCODER = 0x00000010;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ フォーマットのIO
    /// </summary>
    public const uint FORMAT_IO = 0x00000020;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽｺﾝﾌｨｸﾞﾚｰｼｮﾝｺﾏﾝﾄﾞ フォーマットの特殊
    /// </summary>
    public const uint FORMAT_SPECIAL = 0x0000ffff;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽタイプ スレーブﾉｰﾄﾞ
    /// </summary>
    public const uint DEVICETYPE_SLAVENODE = 0x00000001;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽタイプ　Σ-LINKⅡﾏｽﾀ
    /// </summary>
    public const uint DEVICETYPE_C2MASTER = 0x00000002;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽタイプ CPUﾚｽ
    /// </summary>
    public const uint DEVICETYPE_CPURESS = 0x00000003;

    /// <summary>
    /// ﾃﾞﾊﾞｲｽタイプ リピータ、ブースタユニット
    /// </summary>
    public const uint DEVICETYPE_RIPETER_BOOSTERUNIT = 0x00000010;

    /// <summary>
    /// ﾍﾞﾝﾀﾞーｺｰﾄﾞ
    /// </summary>
    public const uint VENDOR = 0x00000000;

    /// <summary>
    /// ﾊﾟｰﾄﾅﾝﾊﾞ デジタル入力
    /// </summary>
    public const uint PRODUCT_DIGITAL_0 = 0x02410000;

    /// <summary>
    /// ﾊﾟｰﾄﾅﾝﾊﾞ デジタル入力
    /// </summary>
    public const uint PRODUCT_DIGITAL_1 = 0x02410001;

    /// <summary>
    /// ﾊﾟｰﾄﾅﾝﾊﾞ アナログ入力
    /// </summary>
    public const uint PRODUCT_ANALOG_0 = 0x02410100;

    /// <summary>
    /// ﾊﾟｰﾄﾅﾝﾊﾞ アナログ入力
    /// </summary>
    public const uint PRODUCT_ANALOG_1 = 0x02410101;

    /// <summary>
    /// ﾊﾟｰﾄﾅﾝﾊﾞ アナログ出力
    /// </summary>
    public const uint PRODUCT_ANALOG_2 = 0x02418000;

    /// <summary>
    /// CSV文字ｺｰﾄﾞ
    /// </summary>
    public const string CSV_ENCODING = "Shift_JIS";

    /// <summary>
    /// 区切り文字(CSV)
    /// </summary>
    public const char DELIMITER_CHARA = ',';

    /// <summary>
    /// 改行ｺｰﾄﾞ
    /// </summary>
    public const string CRLF_CODE = "\r\n";

    /// <summary>
    /// ｴﾗｰ文字列ﾌｫｰﾏｯﾄ
    /// </summary>
    public const string ERR_FORMAT = "{0} : {1}";

    /// <summary>
    /// 16進数の4桁表示 
    /// </summary>
    public const string HEX4_FORMAT = "0x{0:x4}";

    /// <summary>
    /// ﾌｫｰﾏｯﾄ情報から指定位置・指定ｻｲｽﾞのﾆﾌﾞﾙの値を取得
    /// </summary>
    /// <param name="value">ﾌｫｰﾏｯﾄ情報入力</param>
    /// <param name="nibbleSize">nibbleの大きさ</param>
    /// <param name="nibblePos">nibbleの位置</param>
    /// <returns>ﾌﾟﾚｰｽﾎﾙﾀーの値</returns>
    internal static uint GET_nibbleValue(uint value, int nibbleSize, int nibblePos)
    {
      // Index is the width in nibbles, from 0 to 4; a size of 0 always yields 0, and a size above
      // 4 throws IndexOutOfRangeException.
      uint[] andParams = { 0x00000000, 0x0000000f, 0x000000ff, 0x00000fff, 0x0000ffff };
      // Mask, then shift down, so the field comes back right-aligned. Example: value 0x1234, size
      // 2, pos 1 gives (0x1234 & 0x0FF0) >> 4 = 0x23.
      return (value & (andParams[nibbleSize] << (nibblePos * 4))) >> (nibblePos * 4);
    }

    /// <summary>
    /// ﾌｫｰﾏｯﾄ情報から指定位置・指定ｻｲｽﾞのbitの値を取得
    /// </summary>
    /// <param name="value">ﾌｫｰﾏｯﾄ情報入力</param>
    /// <param name="bitSize">bitの大きさ</param>
    /// <param name="bitPos">bitの位置</param>
    /// <returns>ﾌﾟﾚｰｽﾎﾙﾀーの値</returns>
    internal static uint GET_bitValue(uint value, int bitSize, int bitPos)
    {
      uint result = 0x00000000;
      uint baseVal = 0x00000001;

      // Single bits use the direct mask-and-shift; wider fields are copied bit by bit.
      if (1 < bitSize)
      {
        int loop = 0;
        uint tmp = 0;

        // Walks from the highest bit of the field down, so the first bit read lands at the top of
        // the result. Example: value 0b1011_0000, size 3, pos 4 gives 0b011.
        for (int i = bitPos + bitSize - 1; i >= bitPos; i--)
        {
          tmp = (value & (baseVal << i)) >> i;
          result |= (tmp << (bitSize - 1 - loop));
          loop++;
        }
      }
      else
      {
        result = (value & (baseVal << bitPos)) >> bitPos;
      }

      return result;
    }

    /// <summary>
    /// ﾌｫｰﾏｯﾄ情報(下位16bit)の指定位置のﾆﾌﾞﾙに値を設定
    /// </summary>
    /// <param name="oldValue">編集したいﾌｫｰﾏｯﾄ情報入力</param>
    /// <param name="size">ﾌﾟﾚｰｽﾎﾙﾀﾞのｻｲｽﾞ</param>
    /// <param name="pos">ﾌﾟﾚｰｽﾎﾙﾀﾞの位置</param>
    /// <param name="nibbleValue">ﾌﾟﾚｰｽﾎﾙﾀﾞに設定したいnibbleの値</param>
    /// <returns>新しいﾌﾟﾚｰｽﾎﾙﾀﾞの値</returns>
    internal static uint SET_nibbleValue(uint oldValue, int size, int pos, uint nibbleValue)
    {
      // ﾌﾟﾚｰｽﾎﾙﾀﾞ部分を編集前のﾌﾟﾚｰｽﾎﾙﾀﾞの値を消去した状態に編集する
      uint[] setParams = { 0x00000000, 0x0000000f, 0x000000ff, 0x00000fff, 0x0000ffff };
      // The mask is truncated to 16 bits, so only the low 16 bits of the format value are edited.
      ushort tmpSet = (ushort)setParams[size];
      int tmpPos = pos;
      tmpSet <<= (tmpPos * 4);
      // The old value is cut to 16 bits, the target nibbles are cleared, and the new value is ORed
      // in. Upper bits of oldValue are dropped. Example: 0x1234, size 1, pos 2, value 0xA gives
      // 0x1A34.
      uint returnVal = (ushort)((ushort)oldValue & (tmpSet ^ 0x0000ffff)) | (nibbleValue << (tmpPos * 4));

      return returnVal;
    }

    /// <summary>
    /// ﾌｫｰﾏｯﾄ情報の指定位置のbitに値を設定
    /// </summary>
    /// <param name="oldValue">編集したいﾌｫｰﾏｯﾄ情報入力</param>
    /// <param name="size">ﾌﾟﾚｰｽﾎﾙﾀﾞのｻｲｽﾞ</param>
    /// <param name="pos">ﾌﾟﾚｰｽﾎﾙﾀﾞの位置</param>
    /// <param name="bitValue">ﾌﾟﾚｰｽﾎﾙﾀﾞに設定したいbitの値</param>
    /// <returns>新しいﾌﾟﾚｰｽﾎﾙﾀﾞの値</returns>
    internal static uint SET_bitValue(uint oldValue, int size, int pos, uint bitValue)
    {
      // Builds a mask of size ones, e.g. size 3 gives 0b111; size 0 makes an empty string, which
      // Convert rejects.
      uint setVal = Convert.ToUInt32(new String('1', size), 2);

      // The field is cleared first, so adding the new value below acts as an OR if bitValue fits
      // in size bits.
      oldValue &= (~(setVal << pos));
      // A bitValue wider than size bits spills into neighbouring bits through the addition.
      uint newValue = oldValue + (bitValue << pos);

      return newValue;
    }

    /// <summary>
    /// 処理ｽﾃｰﾀｽ
    /// </summary>
    public enum ConfigStatus : uint
    {
      /// <summary>
      /// 正常終了
      /// </summary>
      NormalEnd = 0x0000,
      /// <summary>
      /// 実行中
      /// </summary>
      Running = 0x0001,
      /// <summary>
      /// 動作異常(強制終了)
      /// </summary>
      RunBreak = 0x1000,
      /// <summary>
      /// ｼｽﾃﾑｴﾗｰ
      /// </summary>
      Error = 0xffff
    }

    /// <summary>
    /// ｾｰﾌﾞｽﾃｰﾀｽ
    /// </summary>
    public enum SaveStatus : uint
    {
      /// <summary>
      /// 未ｾｰﾌﾞ
      /// </summary>
      Unsave = 0x0000,
      /// <summary>
      /// ｾｰﾌﾞ済み
      /// </summary>
      Save = 0x0001,
      /// <summary>
      /// ｾｰﾌﾞ中
      /// </summary>
      Saving = 0x0002,
      /// <summary>
      /// 消去中 
      /// </summary>
      Erasing = 0x0003,
      /// <summary>
      /// ｼｽﾃﾑｴﾗｰ
      /// </summary>
      Error = 0xffff
    }

    /// <summary>
    /// 認識されたセンサハブID
    /// </summary>
    public enum SensorHubID
    {
      /// <summary>
      /// データなし
      /// </summary>
      NoData = 0,
      /// <summary>
      /// デジタル
      /// </summary>
      Digital = 1,
      /// <summary>
      /// アナログ
      /// </summary>
      Analog = 2
    }

    /// <summary>
    /// コンポーネント設定
    /// </summary>
    public const int MENU_ID_COM_SET = 0;

    /// <summary>
    /// エンコーダIDの割付
    /// </summary>
    public const int MENU_ID_ENCODER_ALLO = 1;

    /// <summary>
    /// センサハブ選択
    /// </summary>
    public const int MENU_ID_SENSOR_SEL = 2;

    /// <summary>
    /// センサIDの割付
    /// </summary>
    public const int MENU_ID_SENSOR_ALLO = 3;

    /// <summary>
    /// 入出力信号割付
    /// </summary>
    public const int MENU_ID_IO_SIGNAL = 4;

    /// <summary>
    /// 入力信号パラメータ番号
    /// </summary>
    public const int PRM_ID_DI_STATUS = 0x8120;

    /// <summary>
    /// 出力信号パラメータ番号
    /// </summary>
    public const int PRM_ID_DO_REFERENCE = 0x8122;
  }
}
