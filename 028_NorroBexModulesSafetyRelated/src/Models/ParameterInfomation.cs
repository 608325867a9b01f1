/*
 * Builds and parses one binary parameter image, laid out as a 46-byte header, a 4-byte commit-flag
 * block, the parameter records and a trailing 4-byte CRC32. GetBytes fills the commit block and
 * the records first, copies their size and count into the header, and writes the header. It then
 * patches in a CRC16 over the header and a CRC32 over the commit block plus the records, both
 * computed through IFunctionServo. SetBytes reads the same layout from index 0 and records in
 * CheckCRC whether both stored CRCs match, separately from its own return value.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorroBex.Modules.SafetyRelated.Models
{
    internal class ParameterInfomation
    {
        private readonly IFunctionServo _functionServo;
        private ParameterInfomationHeader _Header;
        private CommitInformation _Commit;
        private ParameterInfomationData _Data;
        private uint _CRC32;
        /// <summary>
        /// Starts true; SetBytes sets it false on entry and back to true only when both the header
        /// CRC16 and the trailing CRC32 match.
        /// </summary>
        private bool _CheckCRC;

        public ParameterInfomation(IUnityContainer container)
        {
            _functionServo = container.Resolve<IFunctionServo>();
            _Header = new ParameterInfomationHeader(container);
            _Commit = new CommitInformation();
            _Data = new ParameterInfomationData(container);
            _CRC32 = 0;
            _CheckCRC = true;

        }

        /// <summary>
        /// ヘッダ情報
        /// </summary>
        public ParameterInfomationHeader Header
        {
            get
            {
                return _Header;
            }
        }

        /// <summary>
        /// 安全機能用パラメータ情報
        /// </summary>
        public ParameterInfomationData Data
        {
            get
            {
                return _Data;
            }
        }

        /// <summary>
        /// コミット情報
        /// </summary>
        public CommitInformation Commit
        {
            get
            {
                return _Commit;
            }
        }
        /// <summary>
        /// コミット済みフラグ
        /// </summary>
        public bool[] Committed
        {
            get
            {
                return _Commit.Committed;
            }
        }
        /// <summary>
        /// CRC
        /// </summary>
        public uint CRC32
        {
            get
            {
                return _CRC32;
            }
            set
            {
                _CRC32 = value;
            }
        }
        /// <summary>
        /// CRCチェック結果
        /// </summary>
        public bool CheckCRC
        {
            get
            {
                return _CheckCRC;
            }
            set
            {
                _CheckCRC = value;
            }
        }

        /// <summary>
        /// 取りうる最大バイナリサイズ（ヘッダ、コミット情報、パラメータ全数）
        /// </summary>
        /// <returns></returns>
        public int Size()
        {
            // The trailing 4 is the CRC32 that follows the parameter list. GetBytes writes that
            // CRC at Size() - 4 past the given offset.
            return ParameterInfomationHeader.Size() + CommitInformation.Size + _Data.Size() + 4;
        }

        /// <summary>
        ///  バイナリデータ取得
        /// </summary>
        /// <param name="bytes">バイナリデータ</param>
        /// <param name="offset">開始位置</param>
        /// <returns>バイナリデータ</returns>
        /// <exception cref="ArgumentNullException">不正な配列</exception>
        public byte[] GetBytes(byte[] bytes = null, int offset = 0)
        {
            int arrayLength = 0;

            // A supplied array must hold offset + Size() bytes. For example, items of widths 1 and
            // 4 give a record area of 5 + 2 × 2 = 9 bytes, so the image is 46 + 4 + 9 + 4 = 63
            // bytes.
            if (bytes == null)
            {
                arrayLength = ParameterInfomationHeader.Size() + CommitInformation.Size + _Data.Size() + 4;
                bytes = Enumerable.Repeat<byte>(0, arrayLength).ToArray();
            }
            // コミット済みフラグ毎、4byte

            _Commit.GetBytes(bytes, ParameterInfomationHeader.Size() + offset);

            // パラメータ情報
            _Data.GetBytes(bytes, ParameterInfomationHeader.Size() + CommitInformation.Size + offset);

            // The size and count must be set before the header is written; both are cast to
            // ushort, so values above 65535 wrap.
            _Header.ParameterSize = (ushort)_Data.Size();
            _Header.ParameterCount = (ushort)_Data.DataList.Count();
            _Header.GetBytes(bytes, offset);

            // ヘッダCRC
            int i = ParameterInfomationHeader.Size() - 2 + offset;

            // CalculateCrc reads from the start of the array, so it is given the bytes from offset
            // onward.
            _Header.CalculateCrc(bytes.Skip(offset).ToArray());

            // The CRC16 goes into the last two header bytes, offset + 44 and offset + 45, in the
            // platform's byte order, after it was computed over the 44 bytes before them.
            byte[] crc = BitConverter.GetBytes(_Header.CRC16);

            bytes[i++] = crc[0];
            bytes[i++] = crc[1];

            // 安全機能パラメータCRC算出
            arrayLength = CommitInformation.Size + _Data.Size();
            // The CRC32 covers only the commit block and the records, starting right after the
            // header, so header changes do not affect it.
            crc = bytes.Skip(ParameterInfomationHeader.Size() + offset).Take(arrayLength).ToArray();

            _CRC32 = _functionServo.YeCalculateCrc32IF(ref crc, (uint)crc.Length, 0x00000000, 0);

            // 安全機能パラメータCRC
            crc = BitConverter.GetBytes(_CRC32);

            // With a 63-byte image at offset 0, the CRC32 occupies bytes 59 to 62.
            i = Size() - 4 + offset;

            bytes[i] = crc[0];
            bytes[i + 1] = crc[1];
            bytes[i + 2] = crc[2];
            bytes[i + 3] = crc[3];

            return bytes;
        }
        /// <summary>
        /// バイナリデータ設定
        /// </summary>
        /// <param name="bytes">バイナリデータ</param>
        /// <returns>結果</returns>
        public bool SetBytes(byte[] bytes)
        {
            // The whole array is taken as one image from index 0. result is true whenever parsing
            // throws nothing caught here, even if a CRC does not match, so callers must check
            // CheckCRC as well.
            bool result = false;
            this._CheckCRC = false;

            try
            {
                if (bytes != null && bytes.Length > 0)
                {
                    // ヘッダ部
                    _Header.SetBytes(bytes);
                    // Commit flags are ORed into the existing flags rather than replacing them;
                    // the record area that follows is parsed only up to bytes.Length - 4, which
                    // keeps the CRC32 trailer out of it.
                    _Commit.SetBytes(bytes, ParameterInfomationHeader.Size());
                    // パラメータ部
                    _Data.SetBytes(bytes, ParameterInfomationHeader.Size() + CommitInformation.Size, bytes.Length - 4);

                    // CRCチェック
                    // 安全機能パラメータチェック
                    int i = bytes.Length - 4;
                    _CRC32 = BitConverter.ToUInt32(bytes, i);
                    uint lCrcloop = (uint)(ParameterInfomationHeader.Size() - 2);
                    byte[] tmpbyte1 = new byte[lCrcloop];
                    Array.Copy(bytes, 0, tmpbyte1, 0, lCrcloop);
                    // The header CRC16 is recomputed over the first 44 bytes with initial value
                    // 0xffff, the same way ParameterInfomationHeader.CalculateCrc produces it.
                    ushort swCRC16 = _functionServo.YeCalculateCrc16IF(ref bytes, lCrcloop, 0xffff);

                    if (_Header.CRC16 == swCRC16)
                    {
                        // The CRC32 is checked only after the header matches, over everything
                        // between the header and the trailer; for a 63-byte image that is 13 bytes
                        // from index 46.
                        lCrcloop = (uint)(bytes.Length - ParameterInfomationHeader.Size() - 4);
                        tmpbyte1 = new byte[lCrcloop];
                        Array.Copy(bytes, ParameterInfomationHeader.Size(), tmpbyte1, 0, lCrcloop);
                        uint swCRC32 = _functionServo.YeCalculateCrc32IF(ref tmpbyte1, lCrcloop, 0x00000000, 0);

                        if (_CRC32 == swCRC32)
                        {
                            _CheckCRC = true;
                        }
                    }

                    result = true;
                }
            }
            catch (KeyNotFoundException ex)
            {
                // A short or malformed array ends here with result false and CheckCRC false, but
                // the header fields, commit flags and record values may already be partly
                // overwritten.
                NorroBexLogManager.Debug(NorroBexTypeName.Of(this), ex.ToString());
            }
            catch (ArgumentException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(this), ex.ToString());
            }
            catch (ObjectDisposedException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(this), ex.ToString());
            }
            return result;
        }

        public enum CrcCalcDirectionEnum : ushort
        {
            FORWORD_DIR_CRC = 0,    //頭からCRC算出
            BACKWARD_DIR_CRC = 1    //尻尾からCRC算出
        }
    }
}
