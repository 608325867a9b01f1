/*
 * Defines one parameter item, plus a dictionary of items keyed by a 16-bit ID that converts to and
 * from a packed record stream. Each record is a 2-byte number followed by 1, 2 or 4 value bytes,
 * according to the item's Size. GetBytes writes the items in the dictionary's enumeration order,
 * using each item's Number. SetBytes reads each 2-byte field as a dictionary key and updates that
 * item's Value in place. CalculateCrc passes either this stream or a caller's bytes to
 * IFunctionServo's CRC32.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NorroBex.Modules.SafetyRelated.Models
{
    public class ParameterInfomationDataItem
    {
        /// <summary>
        /// 値のバイト幅
        /// </summary>
        public enum Size_StructType
        {
            UINT8 = 1,
            UINT16 = 2,
            UINT32 = 4,
        }

        public UInt16 ID;
        /// <summary>
        /// Width of the value in bytes; GetBytes and SetBytes handle only 1, 2 and 4, and for any
        /// other width they write or read no value bytes.
        /// </summary>
        public int Size;
        public string Name;
        public string Pc;
        public UInt16 Number;  // PcNumberをintに変換したもの

        // Inquiryで取得したパラメータ値のみセットされる
        public UInt32 Value;

        /// <summary>
        /// Accepts only strings longer than two characters whose first two letters are PC in any
        /// case, and parses the rest as hexadecimal. So "pc1A" gives 26, while "PC", "PCZZ" and
        /// "PC10000" give false with value 0.
        /// </summary>
        public static bool TryParsePcNumber(string numberString, out UInt16 value)
        {
            var tryParseResult = false;
            value = 0;
            if (numberString == null || (numberString.Length - 2) <= 0)
            {
                return tryParseResult;
            }

            if ("PC" == numberString.Substring(0, 2).ToUpper())
            {
                tryParseResult = UInt16.TryParse(numberString.Substring(2, numberString.Length - 2),
                        NumberStyles.HexNumber, null, out value);
            }

            return tryParseResult;
        }

        public ParameterInfomationDataItem(UInt16 id, int size = 1, string name = "", string pc = "", UInt32 value = 0)
        {
            ID = id;
            Size = size;
            Name = name;
            Pc = pc;
            // An unparseable or empty pc leaves Number at 0, and the parse result is ignored.
            ParameterInfomationDataItem.TryParsePcNumber(pc, out Number);
            Value = value;
        }

        /// <summary>
        /// Takes the number as given, without checking it against pc.
        /// </summary>
        public ParameterInfomationDataItem(UInt16 id, int size, string name, string pc, UInt16 number, UInt32 value)
        {
            ID = id;
            Size = size;
            Name = name;
            Pc = pc;
            Number = number;
            Value = value;
        }
    }
    internal class ParameterInfomationData
    {
        // 現行機能で作成したパラメータ一覧（数・パラメータ並びがImportするものとは異なる）
        private IFunctionServo _FunctionServo;
        private Dictionary<UInt16, ParameterInfomationDataItem> _DataList = new Dictionary<UInt16, ParameterInfomationDataItem>();

        public ParameterInfomationData(IUnityContainer container)
        {
            _DataList = new Dictionary<UInt16, ParameterInfomationDataItem>();
            _FunctionServo = container.Resolve<IFunctionServo>();
        }

        public Dictionary<ushort, ParameterInfomationDataItem> DataList
        {
            get
            {
                return _DataList;
            }

            set
            {
                _DataList = value;
            }
        }
        /// <summary>
        /// 取りうる最大バイナリサイズ（パラメータ全数）
        /// </summary>
        /// <returns></returns>
        public int Size()
        {
            // Each item adds its value width plus two bytes for its number, so widths 1, 2 and 4
            // give 7 + 6 = 13 bytes.
            return DataList.Sum(x => x.Value.Size) + (DataList.Count() * sizeof(UInt16));
        }

        /// <summary>
        /// With no data, the CRC covers this object's own record stream. With offset and size both
        /// 0, it covers the whole array; otherwise it covers size bytes copied from offset, so
        /// offset 4 and size 8 cover indices 4 to 11. The initial CRC value is 0.
        /// </summary>
        public uint CalculateCrc(byte[] data = null, int offset = 0, int size = 0)
        {
            byte[] tmp = null;
            if (data == null)
            {
                tmp = this.GetBytes();
                size = tmp.Length;
            }
            else
            {
                // If offset and size are both 0, the whole array is used, and size becomes the
                // array length.
                if (offset != 0 || size != 0)
                {
                    tmp = new byte[size];
                    Array.Copy(data, offset, tmp, 0, size);
                }
                else
                {
                    tmp = data;
                    size = tmp.Length;
                }
            }

            return _FunctionServo.YeCalculateCrc32IF(ref tmp, (uint)size, 0x00000000, 0);
        }

        /// <summary>
        /// バイナリデータ取得
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">不正な配列</exception>
        /// <exception cref="ArgumentException">配列サイズ</exception>
        public byte[] GetBytes(byte[] bytes = null, int index = 0)
        {
            // index is the write position and advances by 2 + width per item. The array must have
            // room for Size() bytes from index; otherwise Array.Copy throws, and the exception is
            // logged and rethrown.
            if (bytes == null)
            {
                bytes = new byte[Size()];
                Array.Clear(bytes, 0, bytes.Length);
            }
            // UInt16からバイナリに変換 > 配列に詰める
            // DataListはid(Dictionaryの)でソートされているものと想像するのでそのまま順にデータを見る
            try
            {
                foreach (KeyValuePair<ushort, ParameterInfomationDataItem> data in DataList)
                {
                    // Numbers and values are written in the platform's byte order, with each value
                    // cut to its width. On little-endian hardware, a Number of 0x0102 with a
                    // width-2 value 0x12345 comes out as 02 01 45 23.
                    Array.Copy(BitConverter.GetBytes(data.Value.Number), 0, bytes, index, 2);
                    index += 2;
                    if (data.Value.Size == 1)
                    {
                        bytes[index++] = (byte)(0xFF & data.Value.Value);

                    }
                    else if (data.Value.Size == 2)
                    {
                        Array.Copy(BitConverter.GetBytes((UInt16)data.Value.Value), 0, bytes, index, 2);
                        index += 2;
                    }
                    else if (data.Value.Size == 4)
                    {
                        Array.Copy(BitConverter.GetBytes(data.Value.Value), 0, bytes, index, 4);
                        index += 4;
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(this), ex.ToString());
                throw;
            }
            catch (ArgumentException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(this), ex.ToString());
                throw;
            }

            return bytes;
        }


        /// <summary>
        /// バイナリデータ設定
        /// </summary>
        /// <param name="bytes">バイナリデータ</param>
        /// <param name="index">開始位置</param>
        /// <param name="len">ファイルサイズ</param>
        /// <exception cref="KeyNotFoundException">不正なキー</exception>
        /// <exception cref="ArgumentException">配列サイズ</exception>
        /// <exception cref="ArgumentNullException">不正な配列</exception>
        public void SetBytes(byte[] bytes, int index, int len)
        {
            // index is the read start and len the end position in the array. i starts at len and
            // drops by each byte consumed; the loop stops when index reaches len or when i is too
            // small for the next field.
            byte[] p = new byte[4];
            int i = len;

            while (index < len)
            {
                // ２バイトに満たなかったら以降のIDを取得できないため終わり
                if (i < 2)
                {
                    break;
                }

                // ID取得
                Array.Copy(bytes, index, p, 0, 2);
                index += 2;
                i -= 2;
                UInt16 id = BitConverter.ToUInt16(p, 0);

                // An ID not found in DataList consumes only its own two bytes because its width is
                // unknown, so the next two bytes are read as the following ID.
                if (DataList.ContainsKey(id))
                {
                    ParameterInfomationDataItem data = DataList[id];
                    if (i < data.Size)
                    {
                        break;
                    }

                    // パラメータDataList変更
                    if (data.Size == 1)
                    {
                        i -= 1;
                        data.Value = bytes[index++];
                    }
                    else if (data.Size == 2)
                    {
                        Array.Copy(bytes, index, p, 0, 2);
                        index += 2;
                        i -= 2;
                        // Values are zero-extended into the 32-bit Value; items absent from the
                        // stream keep their previous Value.
                        data.Value = BitConverter.ToUInt16(p, 0);
                    }
                    else if (data.Size == 4)
                    {
                        Array.Copy(bytes, index, p, 0, 4);
                        index += 4;
                        i -= 4;
                        data.Value = BitConverter.ToUInt32(p, 0);
                    }
                }
            }
        }
    }
}
