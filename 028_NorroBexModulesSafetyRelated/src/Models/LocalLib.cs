/*
 * Static helpers that reverse the byte order of 16- and 32-bit values using masks, multiplication
 * and division rather than shifts, and that write or read a whole file as a byte array. The file
 * methods report success as a bool. They catch and log only ArgumentOutOfRangeException and
 * NullReferenceException, at debug level, so any other exception reaches the caller, such as a
 * missing file or an IO error.
 */
using System;
using System.IO;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Logging;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// 共通ライブラリ
    /// </summary>
    public static class LocalLib
    {
        /// <summary>
        /// 16bit型のバイトオーダー変換
        /// </summary>
        /// <param name="src">バイトオーダー変換前</param>
        /// <returns>バイトオーダー変換後</returns>
        public static ushort Swapping(ushort src)
        {
            // Multiplying by 0x0100 moves the low byte up and dividing moves the high byte down,
            // so 0x1234 gives 0x3400 | 0x0012 = 0x3412.
            return  (ushort)(((src & 0x00FF) * 0x0100) | ((src & 0xFF00) / 0x0100));
        }

        /// <summary>
        /// 32bit型のバイトオーダー変換
        /// </summary>
        /// <param name="src">バイトオーダー変換前</param>
        /// <returns>バイトオーダー変換後</returns>
        public static uint Swapping(uint src)
        {

            // Each byte is masked and then moved by a power of 256, so 0x11223344 becomes
            // 0x44332211; no product exceeds 32 bits because each mask limits its operand first.
            return (src & 0x000000FF) * 0x01000000 | (src & 0x0000FF00) * 0x0100 | (src & 0x00FF0000) / 0x0100 | (src & 0xFF000000) / 0x01000000;
        }

        /// <summary>
        /// ファイル書込み処理
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果</returns>
        public static bool WriteFile(string filePath, byte[] data)
        {
            bool retuls = false;

            try
            {
                // FileMode.Create truncates an existing file before writing. With a null data
                // array the file has already been created empty when data.Length throws, and the
                // method returns false.
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // The whole data array is written.
                        int size = data.Length;
                        bw.Write(data, 0, size);
                    }
                }
                retuls = true;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(typeof(LocalLib)), ex.ToString());
            }
            catch (NullReferenceException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(typeof(LocalLib)), ex.ToString());
            }

            return retuls;
        }

        /// <summary>
        /// ファイル読込み処理
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="data">データ</param>
        /// <returns>処理結果</returns>
        public static bool ReadFile(string filePath, ref byte[] data)
        {
            bool retuls = false;

            try
            {
                // FileShare.ReadWrite lets other handles keep the file open for writing meanwhile;
                // after a caught exception, data keeps its previous value.
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        // The whole file is read.
                        int size = (int)stream.Length;
                        data = reader.ReadBytes(size);
                    }
                }
                retuls = true;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(typeof(LocalLib)), ex.ToString());
            }
            catch (NullReferenceException ex)
            {
                NorroBexLogManager.Debug(NorroBexTypeName.Of(typeof(LocalLib)), ex.ToString());
            }

            return retuls;
        }
    }
}
