/*
 * Represents a fixed 46-byte header made of six 16-bit fields in 12 bytes, a 32-byte ASCII
 * container file name, and a 16-bit CRC in the last two bytes. GetBytes writes the fields in that
 * order at a given index, and SetBytes reads them back from index 0. CalculateCrc asks
 * IFunctionServo for a CRC16 over the first 44 bytes and stores it in CRC16. GetBytes writes
 * whatever CRC16 currently holds, so ParameterInfomation computes the CRC after serializing and
 * patches the last two bytes.
 */
using System;
using System.Linq;
using System.Text;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Models
{
    internal class ParameterInfomationHeader
    {
        /// <summary>
        /// 適用可能機種リスト
        /// </summary>
        private ushort _ModuleID;

        /// <summary>
        /// 当ファイルのバージョン
        /// </summary>
        private ushort _ParameterVersion;
        /// <summary>
        /// パラメータファイルのデータサイズ
        /// </summary>
        private ushort _ParameterSize;
        /// <summary>
        /// パラメータ数
        /// </summary>
        private ushort _ParameterCount;
        /// <summary>
        /// 安全機能アプリケーションファイルバージョン
        /// </summary>
        private ushort _ParameterFilever;
        /// <summary>
        /// コンテナファイルリビジョン
        /// </summary>
        private ushort _OriginalContainerFilever;
        /// <summary>
        /// コンテナファイル名
        /// </summary>
        public const int OriginalContainerFileNameLen = 32;
        /// <summary>
        /// Held to at most 32 characters through the property setter, so its ASCII bytes fit the
        /// fixed slot.
        /// </summary>
        private string _OriginalContainerFileName;
        /// <summary>
        /// チェックサム
        /// </summary>
        private ushort _CRC16;

        //IFunctionServo
        private IFunctionServo _functionServo;

        public ParameterInfomationHeader(IUnityContainer container)
        {
            // ModuleID starts at 1, and every other field starts at 0 or empty until it is set or
            // parsed.
            _ModuleID = 1;
            _ParameterVersion = 0;
            _ParameterSize = 0;
            _ParameterCount = 0;
            _ParameterFilever = 0;
            _OriginalContainerFilever = 0;
            _OriginalContainerFileName = string.Empty;
            _CRC16 = 0;
            _functionServo = container.Resolve<IFunctionServo>();
        }

        /// <summary>
        /// data must start at the header's first byte. The length passed is Size() - 2 = 44 with
        /// initial value 0xffff, which leaves out the CRC slot itself. Without data, the current
        /// fields are serialized first.
        /// </summary>
        public ushort CalculateCrc(byte[] data = null)
        {
            if (data == null)
            {
                data = this.GetBytes();
            }

            // CRCはCRC用のスペースを除く
            _CRC16 = _functionServo.YeCalculateCrc16IF(ref data, (uint)(Size() - 2), 0xffff);

            return _CRC16;
        }

        public static int Size()
        {
            // 46 = 6 × 2 bytes of fields + 32 name bytes + 2 CRC bytes.
            return 46;
        }

        /// <summary>
        /// バイナリデータ取得
        /// </summary>
        /// <param name="index">開始位置</param>
        /// <exception cref="ArgumentNullException">不正な配列</exception>
        public byte[] GetBytes(byte[] bytes = null, int index = 0)
        {
            if (bytes == null)
            {
                bytes = new byte[Size()];
                Array.Clear(bytes, 0, bytes.Length);
            }
            byte[] tmp;
            int i = index;

            // The order of this array is the binary layout, and each boxed value's runtime type
            // name picks how it is written.
            object[] bitConvertData = new object[] {
                    ModuleID,
                    ParameterVersion,
                    ParameterSize,
                    ParameterCount,
                    ParameterFilever,
                    OriginalContainerFilever,
                    OriginalContainerFileName,
                    CRC16
                };
            foreach (object data in bitConvertData)
            {
                switch (data.GetType().Name)
                {
                    case ("UInt16"):
                        tmp = BitConverter.GetBytes((ushort)data);
                        bytes[i++] = tmp[0];
                        bytes[i++] = tmp[1];
                        break;
                    case ("Byte[]"):
                        tmp = (byte[])data;
                        Array.Copy(tmp, 0, bytes, i, tmp.Length);
                        i = i + tmp.Length;
                        break;
                    case ("String"):
                        // The name's ASCII bytes are copied, but the position always advances by
                        // the full 32. For "AB", bytes index+12 and index+13 are written, the rest
                        // of the slot keeps what the array held, and the next field starts at
                        // index+44. Characters outside ASCII become '?'.
                        tmp = Encoding.GetEncoding("ASCII").GetBytes((string)data);
                        Array.Copy(tmp, 0, bytes, i, tmp.Length);
                        i = i + OriginalContainerFileNameLen;
                        break;
                    default:
                        break;
                }
            }

            return bytes;
        }

        /// <summary>
        /// バイナリデータ設定
        /// </summary>
        /// <param name="bytes">バイナリデータ</param>
        public void SetBytes(byte[] bytes)
        {
            // Reads from index 0 only, so the array must begin with the header and hold at least
            // 46 bytes; otherwise BitConverter throws an ArgumentException-derived exception.
            int i = 0;

            ModuleID = BitConverter.ToUInt16(bytes, i);
            i = i + sizeof(UInt16);
            ParameterVersion = BitConverter.ToUInt16(bytes, i);
            i = i + sizeof(UInt16);
            ParameterSize = BitConverter.ToUInt16(bytes, i);
            i = i + sizeof(UInt16);
            ParameterCount = BitConverter.ToUInt16(bytes, i);
            i = i + sizeof(UInt16);
            ParameterFilever = BitConverter.ToUInt16(bytes, i);
            i = i + sizeof(UInt16);
            OriginalContainerFilever = BitConverter.ToUInt16(bytes, i);
            i = i + sizeof(UInt16);
            // All 32 slot bytes are decoded, so zero padding stays in the string: a name written
            // as "AB" reads back as "AB" followed by 30 NUL characters.
            OriginalContainerFileName = Encoding.GetEncoding("ASCII").GetString(bytes.Skip(i).Take(OriginalContainerFileNameLen).ToArray());

            // The CRC is read from byte 44 whatever the name's length.
            i = Size() - sizeof(UInt16);
            CRC16 = BitConverter.ToUInt16(bytes, i);
        }

        /// <summary>
        /// 適用可能機種リスト
        /// </summary>
        public ushort ModuleID
        {
            get
            {
                return _ModuleID;
            }

            set
            {
                _ModuleID = value;
            }
        }

        /// <summary>
        /// 当ファイルのバージョン
        /// </summary>
        public ushort ParameterVersion
        {
            get
            {
                return _ParameterVersion;
            }

            set
            {
                _ParameterVersion = value;
            }
        }

        /// <summary>
        /// パラメータファイルのデータサイズ
        /// </summary>
        public ushort ParameterSize
        {
            get
            {
                return _ParameterSize;
            }

            set
            {
                _ParameterSize = value;
            }
        }

        /// <summary>
        /// パラメータ数
        /// </summary>
        public ushort ParameterCount
        {
            get
            {
                return _ParameterCount;
            }

            set
            {
                _ParameterCount = value;
            }
        }

        /// <summary>
        /// 安全機能アプリケーションファイルバージョン
        /// </summary>
        public ushort ParameterFilever
        {
            get
            {
                return _ParameterFilever;
            }

            set
            {
                _ParameterFilever = value;
            }
        }
        /// <summary>
        /// コンテナファイルリビジョン
        /// </summary>
        public ushort OriginalContainerFilever
        {
            get
            {
                return _OriginalContainerFilever;
            }

            set
            {
                _OriginalContainerFilever = value;
            }
        }
        /// <summary>
        /// コンテナファイル名
        /// </summary>
        public string OriginalContainerFileName
        {
            get
            {
                return _OriginalContainerFileName;
            }

            set
            {
                // Names longer than 32 characters are cut to their first 32; a null value throws
                // NullReferenceException on value.Length.
                if (OriginalContainerFileNameLen < value.Length)
                {
                    _OriginalContainerFileName = value.Substring(0, OriginalContainerFileNameLen);
                }
                else
                {
                    _OriginalContainerFileName = value;
                }
            }
        }

        /// <summary>
        /// チェックサム
        /// </summary>
        public ushort CRC16
        {
            get
            {
                return _CRC16;
            }

            set
            {
                _CRC16 = value;
            }
        }
    }
}
