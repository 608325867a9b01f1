/*
 * Keeps 32 commit flags and maps them to a 4-byte field, with flag n in byte n / 8 at bit n % 8,
 * so flag 10 is byte 1, mask 0x04. GetBytes ORs the set flags into a buffer, and SetBytes only
 * raises flags from set bits, so neither one clears anything.
 */
using System;
using System.Linq;

namespace NorroBex.Modules.SafetyRelated.Models
{
    internal class CommitInformation
    {
        public const int Size = 4;
        private bool[] _committed;

        public CommitInformation()
        {
            _committed = new bool[Size * 8];
            _committed.Select(x => x = false);
        }

        public bool[] Committed
        {
            get
            {
                return _committed;
            }
        }

        /// <summary>
        /// Writes bytes[offset] to bytes[offset + 3], which must exist; a clear flag leaves its
        /// target bit as it was, so a reused buffer needs zeroing first.
        /// </summary>
        public byte[] GetBytes(byte[] bytes = null, int offset = 0)
        {
            if (bytes == null)
            {
                bytes = new byte[Size];
                Array.Clear(bytes, 0, bytes.Length);
            }

            for (int bytesOffset = 0; bytesOffset < 4; bytesOffset++)
            {
                for (int bit = 0; bit < 8; bit++)
                {
                    if (_committed[bytesOffset * 8 + bit])
                    {
                        bytes[offset + bytesOffset] |= (byte)(1 << bit);
                    }
                }
            }

            return bytes;
        }

        /// <summary>
        /// Always returns true; a flag already true stays true even when its bit is 0.
        /// </summary>
        public bool SetBytes(byte[] bytes, int offset = 0)
        {
            bool result = true;
            for (int bytesOffset = 0; bytesOffset < 4; bytesOffset++)
            {
                for (int bit = 0; bit < 8; bit++)
                {
                    byte mask = (byte)(1 << bit);
                    if (mask == (bytes[offset + bytesOffset] & mask))
                    {
                        _committed[bytesOffset * 8 + bit] = true;
                    }
                }
            }

            return result;
        }
    }
}
